/*
 * Destroys its own GameObject once the countdown in time falls below zero.
 */
using UnityEngine;

[System.Serializable]
public class AutoDestroy : MonoBehaviour {
	
	
	public float time;
	
	public virtual void Update (){ 
		time -= Time.deltaTime;
		if(time<0)
			Destroy( this.gameObject );
	}
}
