// The scene builders and the placeholder resources the game loads.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
	public static void Register() {
		Engine.RegisterScene("loading", Loading);
		Engine.RegisterScene("home", Home);
		Engine.RegisterScene("unity01", () => Park(2));
		Engine.RegisterScene("unity02", () => Park(1));
		for (int n = 3; n <= 8; n++) { int park = n; Engine.RegisterScene("unity0" + n, () => Park(park)); }
		Resources();
	}

	// The first scene: the loading screen, which loads Global.load_name.
	static void Loading() {
		Build.Begin();
		Build.Add<loading>(Build.Obj("loading"));
	}

}
