using UnityEngine;
using System;

/// <summary>
/// The menu's choices that the race reads: the track, the car, the camera and the unlock flag.
/// </summary>
[Serializable]
public class JSelectMenu : MonoBehaviour
{
	[NonSerialized] public static int PistaSelect;
	[NonSerialized] public static int AllLevelUnLockAndMoneyButton;
	[NonSerialized] public static int LiteOrFull;
	[NonSerialized] public static int WhatCameraSelect;
	[NonSerialized] public static int PioJeepExo;
	[NonSerialized] public static float CameraDistance;
	[NonSerialized] public static float CameraHeight;
}
