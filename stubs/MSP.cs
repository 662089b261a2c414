// Replacement for the MSP touch-control asset, written from its caller my_MSP: a move pad on the
// left half of the screen and a look slide on the right half.
using System;
using UnityEngine;

[Serializable]
public class MSP {
	public static Vector2 PadCentre = new Vector2(100, 100);
	public static float PadRadius = 80;

	public Vector2 ScreenSize;
	public float DPI;
	public Vector2 Window1InputPad;
	public Vector2 Window2InputSlide;
	public Vector2 HUDPosition;

	public void InitControl () {
		ScreenSize = new Vector2(Screen.width, Screen.height);
		DPI = Screen.dpi;
	}

	public void Command () {
		Window1InputPad = Window2InputSlide = Vector2.zero;
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) continue;
			if (touch.position.x < Screen.width / 2) {
				Vector2 offset = (touch.position - PadCentre - HUDPosition) / PadRadius;
				Window1InputPad = offset.magnitude > 1 ? offset / offset.magnitude : offset;
			} else if (touch.phase == TouchPhase.Moved) {
				Window2InputSlide = touch.deltaPosition;
			}
		}
	}

	public void OnGUIComponents () {
		Vector2 centre = PadCentre + HUDPosition;
		GUI.Box(new Rect(centre.x - PadRadius, Screen.height - centre.y - PadRadius, 2 * PadRadius, 2 * PadRadius), "pad");
	}
}
