/*
 * Moves the object by translating and rotating its transform directly, not by wheel physics.
 * Throttle and steer combine keyboard axes with on-screen button pulses that fade out, and the
 * engine sound's pitch follows the throttle.
 */
using UnityEngine;
using System;

[Serializable]
public class drive : MonoBehaviour {
	private float currentEnginePower = 0;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	
	public Vector3 dragMultiplier = new Vector3(2,5,1);
	public float initialDragMultiplierX = 10.0f;
	
	public float speed;
	public float xx;
	
	public float maxThrottle = 1.5f;
	public float minThrottle = -0.6f;
	public float MaxSteer = 1.5f;
	public float MinSteer = -1.5f;
	
	public float rr;
	

	public float Bthrottle;
	public float PCthrottle;
	public float throttle;
	
	
	public float Bsteer;
	public float PCsteer;
	public float steer;
	
	public float topSpeed = 160.0f;
	public int numberOfGears = 5;
	
	void OnGUI ()
	{
		if (GUI.Button(new Rect(Screen.width/1.2f,Screen.height/1.36f,Screen.width/8,Screen.height/16), "up"))
		{
			// Each press adds a 0.1 pulse.
			Bthrottle+= 0.1f;
		}
		
		if (GUI.Button(new Rect(Screen.width/1.2f,Screen.height/1.16f,Screen.width/8,Screen.height/16), "Down"))
		{
			Bthrottle-= 0.1f;
		}

		if (GUI.Button(new Rect(5,Screen.height/1.16f,Screen.width/7,Screen.height/9), "left"))
		{
			Bsteer-= 0.3f;
		}
		
		if (GUI.Button(new Rect(Screen.width/6,Screen.height/1.16f,Screen.width/7,Screen.height/9), "right"))
		{
			Bsteer+= 0.3f;
		}
	}
	void Update () { 
		Vector3 relativeVelocity = 
			transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);

		GetInput();
		
		// A button pulse overrides throttle and then shrinks by 0.001 per frame, so one 0.1 press
		// lasts 100 frames.
		if (Bthrottle > 0)
		{
			throttle = Bthrottle;
			Bthrottle = Math.Max(Bthrottle - 0.001f, 0);
	
		}
		if (Bthrottle < 0)
		{
			throttle = Bthrottle;
			Bthrottle = Math.Min(Bthrottle + 0.001f, 0);
	
		}
		
		// The axis adds up to 1/22 per frame. The limit is checked before adding, so throttle can
		// slightly overshoot maxThrottle.
		if(PCthrottle > 0 && throttle < maxThrottle)
		{
			throttle += PCthrottle/22;
		}

		if(PCthrottle < 0 && throttle > minThrottle)
		{
			throttle += PCthrottle/22;
		}

		if(PCsteer > 0 && steer < MaxSteer)
		{
			steer += PCsteer/8;
		}	
		
		
		if(PCsteer < 0 && steer > MinSteer)
		{
			steer += PCsteer/8;
		}	

		
		// Steer returns toward zero by 0.1 per frame unless the axis is held past 0.5 in that
		// direction.
		if(steer > 0 && PCsteer <= 0.5f)
		{ 
			steer -= 0.1f;	
		}
		
		if(steer < 0 && PCsteer >= -0.5f)
		{
			steer += 0.1f;
		}

	if(throttle > 0 )
	{
	// Yaw per frame is steer × throttle degrees (the deltaTime term is multiplied by zero). In
	// reverse the negative throttle flips the turn direction.
	transform.RotateAround(transform.position, transform.up, Time.deltaTime * 0 + steer * throttle);	
	}
	if(throttle < 0 )
	{
	transform.RotateAround(transform.position, transform.up, Time.deltaTime * 0 + steer * throttle);	
	}
	
	// Throttle loses 0.03 per frame, which acts as rolling drag.
	if(throttle > 0)
	{
	throttle -= 0.03f;	
	}
	
	if(throttle < 0)
	{
	throttle += 0.03f;	
	}
	
	// Button steering is applied after the relaxation step, so it overrides steer for that frame.
	if (Bsteer > 0)
		{
			steer = Bsteer;
			Bsteer = Math.Max(Bsteer - 0.003f, 0);
	
		}
		if (Bsteer < 0)
		{
			steer = Bsteer;
			Bsteer = Math.Min(Bsteer + 0.003f, 0);
	
		}
	
	// Moves forward by throttle / 5 units per frame in local space.
	transform.Translate(Vector3.forward * throttle/5) ;
	transform.Translate(Vector3.up * 0) ;
	transform.Translate(Vector3.right * rr/5) ;
	
	// Pitch is throttle / 4 + 1, capped at 2; a throttle of 1.5 gives 1.375.
	GetComponent<AudioSource>().pitch = throttle/4 + 1;
	if(GetComponent<AudioSource>().pitch > 2.0f)
	{
	GetComponent<AudioSource>().pitch = 2.0f;
	}
	}
	void FixedUpdate ()
	{
		Vector3 relativeVelocity = 
			transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
	}
	void GetInput ()
	{
		// Both axes range from -1 to 1.
		PCthrottle = Input.GetAxis("Vertical");
		PCsteer = Input.GetAxis("Horizontal");
	}
}
