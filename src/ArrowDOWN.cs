using UnityEngine;
using System;

[Serializable]
public class ArrowDOWN : ArrowButton
{
	public static float PressDOWN;

	// Update is called once per frame
	void Update()
	{
		PressDOWN = Press(PressDOWN);
	}
}
