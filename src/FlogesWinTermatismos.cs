/*
 * Emits particles while PlayerCar_SUBARU.YouWinPosition is 1, 2 or 3. For any other value,
 * emission stops and maxEnergy is set to 0.6 every frame.
 */
using UnityEngine;

[System.Serializable]
public class FlogesWinTermatismos : MonoBehaviour
{	
	void Start () 
	{
		particleEmitter.emit = false;
	}
	
	void Update () 
	{
		
		if((PlayerCar_SUBARU.YouWinPosition==1)||(PlayerCar_SUBARU.YouWinPosition==2)||(PlayerCar_SUBARU.YouWinPosition==3)) particleEmitter.emit=true;
			else 
			{
			particleEmitter.emit=false; 
			particleEmitter.maxEnergy = 0.6f;
			}
	}
}
