/*
 * Drives a computer-controlled car in a straight line and removes it once it falls behind. Start
 * tunes the rigidbody and the four wheel colliders. Update then pushes the car down, keeps all
 * wheels unsteered, and applies front-wheel torque or brakes. It reads the shared static
 * PlayerCar_SUBARU fields TransformPositionX, Power and WhatPoint, and Start resets
 * TransformPositionX to zero for every car that starts.
 */
using UnityEngine;
using System;

[Serializable]
public class SubaruOther : MonoBehaviour {

	public WheelCollider RealLeftWheel;
	public WheelCollider RealRightWheel;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;

	public float TransformPositionXother;

	public GameObject CARforDestroy;

	public int MaxTaxitita = 23;

	void Start()
	{
		PlayerCar_SUBARU.TransformPositionX=0;

		// Interpolation smooths the rendered position between physics steps.
		GetComponent<Rigidbody>().interpolation=RigidbodyInterpolation.Interpolate;

		FrontLeftWheel.suspensionDistance=0.16f;
		FrontRightWheel.suspensionDistance=0.16f;
		RealLeftWheel.suspensionDistance=0.16f;
		RealRightWheel.suspensionDistance=0.16f;

		GetComponent<Rigidbody>().mass=333;

		FrontLeftWheel.mass=1;
		FrontRightWheel.mass=1;
		RealLeftWheel.mass=1;
		RealRightWheel.mass=1;

		float fSNAIP = 1.0f;
		float fSVAL = 50.0f;
		float fWNAIP = 2.0f;
		float fWVAL = 25.0f;
		float fASTIFF = 1.0f;

		//kenourio
		fSNAIP = 1.0f;
		// These values replace the ones just declared, so every friction curve below gets extremum
		// (1, 0.01) and asymptote (0.9, 0.04).
		fSVAL = 0.01f;
		fWNAIP = 0.9f;
		fWVAL = 0.04f;
		fASTIFF = 9000.0f;

		float forwardStiffness = 0.0f;
		float sidewaysStiffness = 0.0f;

		forwardStiffness = 12.4f;
		sidewaysStiffness = 30.2f;

		// JointSpring is a struct, so it is copied, edited and assigned back; the front wheels get
		// spring 38 and damper 0.63, and the rear wheels get 42 and 0.66.
		JointSpring spring = FrontLeftWheel.suspensionSpring;
		spring.spring=38;
		spring.damper=0.630f;
		spring.targetPosition=0;
		FrontLeftWheel.suspensionSpring=spring;

		spring = FrontRightWheel.suspensionSpring;
		spring.spring=38;
		spring.damper=0.630f;
		spring.targetPosition=0;
		FrontRightWheel.suspensionSpring=spring;

		spring = RealLeftWheel.suspensionSpring;
		spring.spring=42;
		spring.damper=0.660f;
		spring.targetPosition=0;
		RealLeftWheel.suspensionSpring=spring;

		spring = RealRightWheel.suspensionSpring;
		spring.spring=42;
		spring.damper=0.660f;
		spring.targetPosition=0;
		RealRightWheel.suspensionSpring=spring;

		// optimiziing friction betwen wheelCollider and object
		WheelFrictionCurve curve = FrontLeftWheel.forwardFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*forwardStiffness;
		FrontLeftWheel.forwardFriction=curve;

		curve = FrontLeftWheel.sidewaysFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*sidewaysStiffness;
		FrontLeftWheel.sidewaysFriction=curve;

		curve = FrontRightWheel.forwardFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*forwardStiffness;
		FrontRightWheel.forwardFriction=curve;

		curve = FrontRightWheel.sidewaysFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*sidewaysStiffness;
		FrontRightWheel.sidewaysFriction=curve;

		curve = RealLeftWheel.forwardFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*forwardStiffness;
		RealLeftWheel.forwardFriction=curve;

		curve = RealLeftWheel.sidewaysFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*sidewaysStiffness;
		RealLeftWheel.sidewaysFriction=curve;

		curve = RealRightWheel.forwardFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*forwardStiffness;
		RealRightWheel.forwardFriction=curve;

		curve = RealRightWheel.sidewaysFriction;
		curve.extremumSlip=fSNAIP;
		curve.extremumValue=fSVAL;
		curve.asymptoteSlip=fWNAIP;
		curve.asymptoteValue=fWVAL;
		curve.stiffness=fASTIFF*sidewaysStiffness;
		RealRightWheel.sidewaysFriction=curve;
	}

	void Awake()
	{
	}

	void Update()
	{
		// Adds a constant 2980-unit downward force every frame, on top of gravity.
		GetComponent<Rigidbody>().AddForce(new Vector3(0, -2980, 0));

		// Stores the absolute value of the rounded-up x position, so x = -3.2 gives ceil -3 and
		// then 3.
		TransformPositionXother=Mathf.Abs(Mathf.CeilToInt(GetComponent<Rigidbody>().transform.position.x));
		// The car is destroyed once it is more than 14 units behind the player; with the player at
		// 40, a value of 25 is below 26 and triggers removal.
		if(TransformPositionXother<PlayerCar_SUBARU.TransformPositionX-14)
		{
			Destroy(CARforDestroy);
		}

		// Steering is forced back to zero every frame, so this car only drives straight.
		FrontLeftWheel.steerAngle=0;
		FrontRightWheel.steerAngle=0;
		RealLeftWheel.steerAngle=0;
		RealRightWheel.steerAngle=0;

		// Front-wheel torque of 16 is applied only while the speed is under MaxTaxitita, Power is
		// positive and WhatPoint is not 4.
		if(GetComponent<Rigidbody>().velocity.magnitude<MaxTaxitita&&PlayerCar_SUBARU.Power>0&&PlayerCar_SUBARU.WhatPoint!=4)
		{
			FrontRightWheel.motorTorque=16;
			FrontLeftWheel.motorTorque=16;
		}
		else
		{
			FrontRightWheel.motorTorque=0;
			FrontLeftWheel.motorTorque=0;
			// When only the speed cap stops driving, the car coasts without setting any brake
			// torque.
			if (PlayerCar_SUBARU.Power<=0||PlayerCar_SUBARU.WhatPoint==4)
			{
				FrontRightWheel.brakeTorque=250;
				FrontLeftWheel.brakeTorque=250;
			}
		}
	}
}
