/*
 * Forms a linked chain of waypoints, each pointing to the next, with one marked as the shared
 * start. A mover asks a waypoint for its target and gets the waypoint's own position until it
 * comes within 6 units, then the next waypoint's position.
 */
using UnityEngine;

[System.Serializable]
public class WayPoint : MonoBehaviour {
	
	[System.NonSerialized]
	public static WayPoint start;
	public WayPoint next;
	public bool isStart;
	
	public virtual Vector3 CalculateTargetPosition(Vector3 position) {
		if (Vector3.Distance(transform.position, position) < 6.00f)
			return next.transform.position;
		else
			return transform.position;
	}

	public virtual Quaternion CalculateTargetRotation(Vector3 position) {
		return transform.rotation;
	}
	public virtual Quaternion CalculateTargetRotation2(Vector3 position) {
		return next.transform.rotation;
	}

    public virtual void Awake()
    {
        // If several waypoints are marked isStart, the last one to wake becomes start.
        if (isStart)
            start = this;
    }

	public virtual void OnDrawGizmos() {
		Gizmos.DrawIcon(transform.position, "Waypoint.tif");
	}
	
	public virtual void OnDrawGizmosSelected() {
		if (next) {
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}

	public virtual Vector3 CalculatePosition(Vector3 position) {
		return next.transform.position;
	}	
		
	public virtual float CalPosition() {
		return transform.position.z;
	}
}
