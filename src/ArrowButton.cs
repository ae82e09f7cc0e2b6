using UnityEngine;
using System;

/// <summary>
/// An on-screen button as _OKArrowUP is: a GUITexture that a resting touch, among the first two,
/// presses, and that no touch on it clears.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[Serializable]
public class ArrowButton : MonoBehaviour
{
	/// <summary>
	/// The button's value after this frame's touches, from its value before: 1 when pressed, 0 with
	/// no touch on it, else unchanged.
	/// </summary>
	protected float Press(float press)
	{
		if(Input.touchCount>1)
		{
			// Get touch objects
			Touch touch = Input.touches[0];
			Touch secondTouch = Input.touches[1];

			if(touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			{
				press = 1;
			}
			else if(secondTouch.phase == TouchPhase.Stationary && guiTexture.HitTest(secondTouch.position))
			{
				press = 1;
			}
			else if(!guiTexture.HitTest(touch.position) && !guiTexture.HitTest(secondTouch.position))
			{
				press = 0;
			}
		}
		if(Input.touchCount==1)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			{
				press = 1;
			}
			else if(!guiTexture.HitTest(touch.position))
			{
				press = 0;
			}
		}

		if( Input.touchCount==0)
		{
			press = 0;
		}
		return press;
	}
}
