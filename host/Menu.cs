// The menu scene "home" and the resources the menu loads.
using UnityEngine;

public static partial class Scenes {
	static void Home() { Build.Begin(); }
	static void Resources() { }
}
