/*
 * Turns this transform about its local vertical axis at PlayerCar_SUBARU.TimoniStribi × 15 degrees
 * per second, and swings it back toward zero at 260 degrees per second.
 */
using UnityEngine;
using System;

[Serializable]
public class Timoni : MonoBehaviour {

	public float r;

	void Start()
	{
	}

	void Update()
	{
		r=PlayerCar_SUBARU.TimoniStribi;

		// localEulerAngles.y stays within 0 to 360, so the turning band is effectively [0, 80) or
		// (285, 360].
		if (transform.localEulerAngles.y>=-5 && transform.localEulerAngles.y <80||transform.localEulerAngles.y>285 && transform.localEulerAngles.y <=368)
		{
			transform.Rotate(new Vector3(0,40,0),Time.deltaTime*r*15);
		}
		if(r==0&&transform.localEulerAngles.y>0 && transform.localEulerAngles.y<120||r<0&&transform.localEulerAngles.y>0 && transform.localEulerAngles.y<120)
		{
			//kinima sto mideniko
			transform.Rotate(new Vector3(0,40,0),Time.deltaTime*-260);
		}
		if(r>=0&&transform.localEulerAngles.y>235&&transform.localEulerAngles.y<360)
		{
			//kinima sto mideniko
			transform.Rotate(new Vector3(0,40,0),Time.deltaTime*260);
		}
	}
}
