/*
 * Each frame sets this object's x to Jeep's x minus 8 minus VelocityCameras/2.5, and its y to
 * Jeep's y, while keeping z.
 */
using UnityEngine;

[System.Serializable]
public class ForCamerasPoint : MonoBehaviour
{
	public GameObject Jeep;
	
	// Update is called once per frame
	void Update ()
	{   
	 // For example, a VelocityCameras of 25 gives an offset of 8 + 10 = 18.
	 float x = Jeep.transform.position.x-8-PlayerCar_SUBARU.VelocityCameras/2.5f;
	 Vector3 position = transform.position;
	 position.x=x;
	 transform.position=position;
	 float y = Jeep.transform.position.y+0;
	 position = transform.position;
	 position.y=y;
	 transform.position=position;
	}

}
