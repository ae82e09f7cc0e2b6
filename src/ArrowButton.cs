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
			Touch touchCount = Input.touches[1];

			if(touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			{
				press = 1;
			}
			else if(touchCount.phase == TouchPhase.Stationary && guiTexture.HitTest(touchCount.position))
			{
				press = 1;
			}
			else if(!guiTexture.HitTest(touch.position) && !guiTexture.HitTest(touchCount.position))
			{
				press = 0;
			}
		}
		if(Input.touchCount==1)
		{
			Touch touchCountZ = Input.touches[0];
			if(touchCountZ.phase == TouchPhase.Stationary && guiTexture.HitTest(touchCountZ.position))
			{
				press = 1;
			}
			else if(!guiTexture.HitTest(touchCountZ.position))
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
