using UnityEngine;

[System.Serializable]
public class FotiaCar : MonoBehaviour
{
	
	void Start () 
	{
		particleEmitter.emit = false;
	}
	
	void Update () 
	{
		
		// Emits when Power is at or below zero.
		if (PlayerCar_SUBARU.Power<=0) particleEmitter.emit=true;
			else particleEmitter.emit=false;
	}
}
