using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[Serializable]
public class ArrowRIGHT : MonoBehaviour
{
	public static float PressRIGHT;

	// Update is called once per frame
	void Update()
	{
		// As _OKArrowUP: a resting touch on the button, among the first two, presses it, and only
		// no touch at all clears it.
		if(Input.touchCount>1)
		{
			Touch touch = Input.touches[0];
			Touch touchCount = Input.touches[1];

			if(touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position))
			{
				PressRIGHT = 1;
			}
			else if(touchCount.phase == TouchPhase.Stationary && guiTexture.HitTest(touchCount.position))
			{
				PressRIGHT = 1;
			}
		}
		if(Input.touchCount==1)
		{
			Touch touchCountZ = Input.touches[0];
			if(touchCountZ.phase == TouchPhase.Stationary && guiTexture.HitTest(touchCountZ.position))
			{
				PressRIGHT = 1;
			}
		}

		if( Input.touchCount==0)
		{
			PressRIGHT = 0;
		}
	}
}
