/*
 * Counts a checkpoint once a Bus-tagged collider stays inside this trigger long enough. Entry
 * stops the child's animation; staying drains stayTime, and at zero the checkpoint counter rises
 * and this object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour {
	
	public GameObject child;
	public float stayTime;

	public Trigger() => stayTime = 3;

    // Use this for initialization
    public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(stayTime <= 0)
			stayTime = 0;
	}

	public virtual void OnTriggerEnter(Collider col) {
           if(col.gameObject.tag =="Bus")
             child.animation.Stop();
    }
   	public virtual void OnTriggerStay(Collider col) {
		if(col.gameObject.tag == "Bus")
		{ 
			stayTime -= Time.deltaTime;
				if(stayTime <= 0)
				{
					CityGameManager.checkPoint	++;
					Debug.Log("checkPoint =" + CityGameManager.checkPoint);
					Destroy(gameObject);
				}
		}
 	}
	
	public virtual void OnTriggerExit(Collider col) {
		if(col.gameObject.tag == "Bus")
   		{ 
			// Leaving early resets the wait to 5 seconds, longer than the initial 3.
			if(stayTime > 0)
				stayTime = 5;
		}
	}
}
