using UnityEngine;
using System;

[Serializable]
public class ArrowRIGHT : ArrowButton
{
	public static float PressRIGHT;

	// Update is called once per frame
	void Update()
	{
		PressRIGHT = Press(PressRIGHT);
	}
}
