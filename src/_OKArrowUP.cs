using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[Serializable]
public class _OKArrowUP : MonoBehaviour
{
	public static float PressUP;
	private GUITexture gui;
	private Rect defaultRect;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// With two or more touches, only the first two are checked, so a third finger on the
		// button is ignored.
		if(Input.touchCount>1)
		{
			// Get touch objects
			Touch touch = Input.touches[0];
			Touch secondTouch = Input.touches[1];

			// Only stationary touches count; a finger that is moving over the button does not set
			// PressUP.
			if(touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			{
				PressUP = 1;
			}
			else if(secondTouch.phase == TouchPhase.Stationary && guiTexture.HitTest(secondTouch.position))
			{
				PressUP = 1;
			}
			else if(!guiTexture.HitTest(touch.position) && !guiTexture.HitTest(secondTouch.position))
			{
				PressUP = 0;
			}
		}
		if(Input.touchCount==1)
		{
			// Get touch objects
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			{
				PressUP = 1;
			}
			else if(!guiTexture.HitTest(touch.position))
			{
				PressUP = 0;
			}
		}

		// PressUP is cleared when none of the checked touches is on the button, and when no
		// finger touches the screen.
		if( Input.touchCount==0)
		{
			PressUP = 0;
		}
	}
}
