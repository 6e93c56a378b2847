/*
 * Scales positions from an 800 by 480 reference layout to the current screen size; percX and percY
 * compute the same values as getX and getY.
 */
using UnityEngine;

public class Utils{


	
	public static float getX(float valX){
		// The percentage step cancels out, so 400 on a 1920-pixel-wide screen gives 50 percent, or
		// 960.
		float screenPercentageX = (valX / 800f) * 100f;
		return (screenPercentageX / 100f) * Screen.width;
	}
	
	public static float getY(float valY){
		float screenPercentageY = (valY / 480f) * 100f;
		return (screenPercentageY / 100f) * Screen.height;
	}


	public static float percX(float valX){
		float screenPercentageX = (valX / 800f) * 100f;
		return (screenPercentageX / 100f) * Screen.width;
	}
	
	public static float percY(float valY){
		float screenPercentageY = (valY / 480f) * 100f;
		return (screenPercentageY / 100f) * Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown (KeyCode.Escape);
	}
}
