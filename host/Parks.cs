// The park scenes "unity01".."unity08".
using UnityEngine;

public static partial class Scenes {
	static void Park(int park) { Build.Begin(); }
}
