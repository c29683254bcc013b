/*
 * Keeps a wheel mesh aligned with its WheelCollider: it sits on the ground under the collider, or
 * at full suspension drop when in the air, turns with the steer angle, spins with the rpm, and
 * spawns a slip prefab when sideways slip is strong.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour {
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	float RotationValue;
	public virtual void Update () {
		RaycastHit hit = new RaycastHit();
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		
		if ( Physics.Raycast( ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius) ) {
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else {
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0 );
		// 360 / 60 is the integer 6, in degrees per second per rpm, so at 100 rpm and 0.02 s the
		// wheel turns 12 degrees.
		RotationValue += CorrespondingCollider.rpm * (360 / 60) * Time.deltaTime;
		
		WheelHit CorrespondingGroundHit = new WheelHit();
		CorrespondingCollider.GetGroundHit( out CorrespondingGroundHit );
		
		if (Mathf.Abs( CorrespondingGroundHit.sidewaysSlip ) > 2.0 && SlipPrefab) {
			Instantiate( SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity );		
		}
	}
}
