using UnityEngine;
using System;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	private float RotationValue;

	void LateUpdate()
	{
		//Use RaycastHit to retrieve information from what our WheelCollider hits.
		RaycastHit theHit;
		//We now cast a ray downwards from our WheelCollider to detect the ground.
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );

		//We check if our ray hits anything.
		if ( Physics.Raycast(ColliderCenterPoint, -CorrespondingCollider.transform.up, out theHit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			// The mesh is placed one radius above the ground hit, so the tyre rests on the surface
			// that was hit.
			transform.position = theHit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		//If our ray does not hit anything, we set the wheel mesh to a position relative to the place we are holding our wheel.
		else transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);

		//We rotate our wheel's transform using our WheelCollider's rotation quaternion data.
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue , CorrespondingCollider.steerAngle , 0 );

		//We now update the wheel rotational value using the wheel's rpm.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		WheelHit hit;
		// The return value is ignored; with no contact the hit keeps its default values, so
		// sidewaysSlip is 0.
		CorrespondingCollider.GetGroundHit(out hit);
		//We record the side slip whenever there is any.
		if (Mathf.Abs(hit.sidewaysSlip) > 0)
		{
			// The last wheel with any slip overwrites the shared skid value, which is never reset
			// to zero here.
			PlayerCar_SUBARU.SkidMetritis = Mathf.Abs(hit.sidewaysSlip);
		}
		//We leave a skid when the side slip is higher than our minimum required.
		if (Mathf.Abs(hit.sidewaysSlip) > 6 && PlayerCar_SUBARU.PosaFindXomaClone<30)
		{
			if (SlipPrefab)
			{
				Instantiate(SlipPrefab, hit.point, Quaternion.identity);
			}
		}
	}
}
