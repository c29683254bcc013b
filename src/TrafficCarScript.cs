/*
 * Each call to update logs and moves the object 0.02 units forward locally.
 */
using UnityEngine;

[System.Serializable]
public class TrafficCarScript : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}

	public virtual void update()
	{
		print("Function Called");
		transform.Translate(Vector3.forward * 0.02f);
	}
}
