/*
 * Serializable pair of 2D min and max vectors, both defaulting to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Boundary4 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
