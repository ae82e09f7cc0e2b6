using UnityEngine;
using System;

/// <summary>
/// The menu's sideways scroll speed, set by GuiMoveOtanTouchOthoni.
/// </summary>
[Serializable]
public class JSelectCountry : MonoBehaviour
{
	[NonSerialized] public static float GuiHowFastMoveLR;
}
