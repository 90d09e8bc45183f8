/*
 * Computes the ratio of the real screen to a 480 by 800 layout on the first init call; later calls
 * keep that first result.
 */
using UnityEngine;

public class GlobalDefine {
	public const float STANDARD_SCREEN_WIDTH = 480f;		// 标准屏幕尺寸（宽）
	public const float STANDARD_SCREEN_HEIGHT = 800f;		// 标准屏幕尺寸（高）
	
	public static Vector2 screenScale;
	
	public static void init() {
		if(isInit)
			return;
		
		screenScale.x = Screen.width / STANDARD_SCREEN_WIDTH;
		screenScale.y = Screen.height / STANDARD_SCREEN_HEIGHT;
		
		isInit = true;
	}
	private static bool isInit = false;
}
