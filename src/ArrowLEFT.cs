using UnityEngine;
using System;

[Serializable]
public class ArrowLEFT : ArrowButton
{
	public static float PressLEFT;

	// Update is called once per frame
	void Update()
	{
		PressLEFT = Press(PressLEFT);
	}
}
