/*
 * Drives a rigidbody car along a linked chain of waypoints. Each physics step, FixedUpdate asks
 * the current waypoint for a target point, and UpdateWithTargetPosition turns the front wheels
 * toward it. It pushes the body forward only if OnCollisionStay reported a wheel touching
 * something. Entering the current waypoint's trigger moves on to its next waypoint and sets reset.
 * After that, Update re-aims the car whenever it slows below 4 units per second. Static fields
 * hold race values shared by every instance.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class AI_Script:MonoBehaviour
{
	public Transform frontLeftWheel;
	
	public Transform frontRightWheel;
	
	public Transform backLeftWheel;
	
	public Transform backRightWheel;
	
	public GameObject PlayerCar = null;
	
	public float wheelForce = 120f;
	
	private bool hasWheelContact = false;
	
	private float steerMaxAngle = 25f;
	
	public WayPoint activeWayPoint2;
	
	private Transform TempPosition;
	
	private bool gameFinished;
	
	public static int carPosition;
	
	public static int position = 0;
	
	private bool collion;
	
	private float _originalRotX;
	
	private float _originalRotZ;
	
	private bool bol1;
	
	private bool reset = false;
	
	private int path = 0;
	
	private int route = 1;
	
	private bool slow = false;
	
	[HideInInspector]
	public int layerMask = 256;
	
	private int time;
	
	private float timeCount;
	
	public static float RaceFinishTime;
	
	public virtual void Start()
	{
        RaceFinishTime = 0;
        position = 0;
		// Centre of mass sits almost at the origin, and the inertia tensor scales with mass, twice
		// as large on z.
		rigidbody.centerOfMass = new Vector3(0.005f, 0, 0);
        rigidbody.inertiaTensorRotation = Quaternion.identity;
        rigidbody.inertiaTensor = new Vector3(1f, 1f, 2f) * rigidbody.mass;
        _originalRotX = transform.rotation.x;
        _originalRotZ = transform.rotation.z;
	}
	
	public virtual void UpdateWithTargetPosition(Vector3 target)
	{
		Vector3 vec = transform.InverseTransformPoint(target);
		MonoBehaviour.print(vec.z);
		// Atan2 of local x over local z gives the heading off straight ahead; a target at local
		// (1, 0, 1) gives 45 degrees, clamped below to 25.
		float angle = Mathf.Atan2(vec.x, vec.z);
		angle *= Mathf.Rad2Deg;
		angle = Mathf.Clamp(angle, -steerMaxAngle, steerMaxAngle);
		frontLeftWheel.localEulerAngles = new Vector3(0, angle, 0);
        frontRightWheel.localEulerAngles = new Vector3(0, angle, 0);
        // Drag returns to zero every step, so any drag set below lasts only until the next call.
        rigidbody.drag = 0f;

        if (hasWheelContact)
		{
			rigidbody.AddRelativeForce(0, 0, wheelForce);
			// Speed is limited by waypoint name: above 10 units/s near Cube6 drag becomes 10,
			// above 20 near Cube10 it becomes 20.
			if (activeWayPoint2.name == "Cube6")
			{
				if (rigidbody.velocity.magnitude > 10)
				{
					rigidbody.drag = 10f;
				}
				MonoBehaviour.print(",,,,,,,,,,," + rigidbody.velocity);
			}
			else
			{
				if (activeWayPoint2.name == "Cube9")
				{
				}
				else
				{
					if (activeWayPoint2.name == "Cube10")
					{
						if (rigidbody.velocity.magnitude > 20)
						{
							rigidbody.drag = 20f;
						}
					}
					else
					{
						if (activeWayPoint2.name == "Cube11")
						{
						}
					}
				}
			}
			if (activeWayPoint2.name == "Cube12")
			{
			}
			if (activeWayPoint2.name == "Cube18")
			{
				rigidbody.drag = 1f;
			}
		}
		Debug.DrawLine(transform.position, target);
		// The flag is cleared so that forward force next step depends on fresh contacts reported
		// by OnCollisionStay.
		hasWheelContact = false;
	}
	
	public virtual void FixedUpdate()
	{
        Vector3 target = activeWayPoint2.CalculateTargetPosition(transform.position);
        UpdateWithTargetPosition(target);
	}
	
	public virtual void OnTriggerEnter(Collider triggerWaypoint)
	{
		// Only the current waypoint's own collider advances the chain, and only while gameFinished
		// is false.
		if (activeWayPoint2.collider == triggerWaypoint && !gameFinished)
		{
			reset = true;
			activeWayPoint2 = activeWayPoint2.next;
		}
		MonoBehaviour.print(RuntimeServices.op_Addition(activeWayPoint2, triggerWaypoint.gameObject.name));
	}
	
	public virtual void Update()
	{
		timeCount += Time.deltaTime;
		if (rigidbody.velocity.magnitude < 4)
		{
			// ResetCar does nothing until the first waypoint has been passed.
			ResetCar();
		}
    }

	public virtual void OnCollisionStay(Collision collision)
	{
		var eachContacts = collision.contacts;
		var arrayIndex = 0;
		var numberOfContacts = eachContacts.Length;
		while(arrayIndex < numberOfContacts)
		{
			// A contact on any one of the four wheel colliders is enough to allow driving force.
			if(eachContacts[arrayIndex].thisCollider.transform == frontLeftWheel)
			{
				this.hasWheelContact = true;
			}
			if(eachContacts[arrayIndex].thisCollider.transform == frontRightWheel)
			{
				this.hasWheelContact = true;
			}
			if(eachContacts[arrayIndex].thisCollider.transform == backLeftWheel)
			{
				this.hasWheelContact = true;
			}
			if(eachContacts[arrayIndex].thisCollider.transform == backRightWheel)
			{
				this.hasWheelContact = true;
			}
			arrayIndex++;
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "house")
		{
			// Striking a house adds 10 to world x and 5 to world z velocity and zeroes vertical
			// speed.
			rigidbody.velocity = new Vector3(rigidbody.velocity.x + 10, 0, rigidbody.velocity.z + 5);
		}
	}
	
	public virtual void ResetCar()
	{
		if (reset)
		{
			rigidbody.MoveRotation(activeWayPoint2.CalculateTargetRotation(transform.position));
        }
	}
	
	public virtual void FinishTime()
	{
		// Publishes the Update-accumulated elapsed time through the shared static field.
		RaceFinishTime = timeCount;
	}
	
	public virtual void stopCar()
	{
		// Halts the car and disables gravity on its rigidbody.
		rigidbody.velocity = Vector3.zero;
		this.gameObject.rigidbody.useGravity = false;
	}

	public virtual void getPlayerCar(GameObject playerSelectedCar)
	{
		PlayerCar = playerSelectedCar;
	}
	
	public virtual void Main()
	{
	}
	
}
