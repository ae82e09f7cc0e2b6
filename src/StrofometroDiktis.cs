/*
 * Draws the icon near the bottom centre of the screen, rotated about that point by an angle taken
 * from the speed.
 */
using UnityEngine;
using System;

[Serializable]
public class StrofometroDiktis : MonoBehaviour
{
	public GUISkin GuiSkin0;
	public Texture icon;
	
	private float rotAngle = 0.0f;
   	private Vector2 pivotPoint;
	
	void OnGUI()
	{
		//Edw vazw to Skin tou GUI.
		GUI.skin = GuiSkin0;

		pivotPoint = new Vector2(Screen.width/2, Screen.height/1);
		GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
		GUI.Label(new Rect(Screen.width/2 - Screen.height/9/2 , Screen.height/1 - Screen.height/9/2 , Screen.width/9 , Screen.height/9 ), new GUIContent(icon));

		// The angle is five times PlayerCar_SUBARU.RigidbodyVelocityMagnitude, so a speed of 20
		// gives 100 degrees. It is set after drawing, so it takes effect on the next OnGUI call.
		rotAngle=PlayerCar_SUBARU.RigidbodyVelocityMagnitude*5;
	}
}
