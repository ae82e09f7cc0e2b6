/*
 * Serializable pair of 2D min and max vectors, both defaulting to zero.
 */
using UnityEngine;

[System.Serializable]
public class Boundary2 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
