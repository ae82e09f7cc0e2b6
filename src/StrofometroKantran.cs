/*
 * Draws the icon texture as a fixed, unrotated label centred on the bottom edge of the screen, 20
 * pixels left of centre, using the assigned GUI skin.
 */
using UnityEngine;
using System;

[Serializable]
public class StrofometroKantran : MonoBehaviour
{
	public GUISkin GuiSkin0;
	public Texture icon;

	private float rotAngle;
   	private Vector2 pivotPoint;
   	//Edw vazw to Skin tou GUI.
	void OnGUI()
	{
		GUI.skin = GuiSkin0;
		GUI.Label(new Rect(Screen.width/2 - Screen.height/8/2 - 20 , Screen.height/1 - Screen.height/8/2 , Screen.width/8 , Screen.height/8 ), new GUIContent(icon));
	}
}
