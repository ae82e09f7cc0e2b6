using UnityEngine;
using System;

[Serializable]
public class ArrowNitro : ArrowButton
{
	public static float PressNITRO;

	// Update is called once per frame
	void Update()
	{
		PressNITRO = Press(PressNITRO);
	}
}
