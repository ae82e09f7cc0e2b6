/*
 * Turns particle emission on while PlayerCar_SUBARU.FlogaOn is positive, and off otherwise.
 */
using UnityEngine;

[System.Serializable]
public class FlogaSkasimata : MonoBehaviour
{	
	void Start () 
	{
		particleEmitter.emit = false;
	}
	
	void Update () 
	{
		if(PlayerCar_SUBARU.FlogaOn>0) particleEmitter.emit=true;
			else particleEmitter.emit=false;  	  
	}
}
