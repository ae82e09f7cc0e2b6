/*
 * Defines a component whose Update is empty, so it changes nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class iAdHide : MonoBehaviour
{
    void Update()
    {
    }
}
