/*
 * Declares a serializable MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using System;

[Serializable]
public class iAdShowDestrory : MonoBehaviour
{
}
