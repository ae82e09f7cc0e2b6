using UnityEngine;

[System.Serializable]
public class ForCamerasMoveTarget : MonoBehaviour
{
	public GameObject Jeep;
	public float x;
	public float y;
	public float z;
	
	// Use this for initialization
	void Start ()
	{
		// Overwrites any inspector values with zero at start.
		x=0;
		y=0;
		z=0;
    }
	
	// Update is called once per frame
	void Update ()
	{
}
}
