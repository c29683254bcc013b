using UnityEngine;

[System.Serializable]
public class Task : MonoBehaviour {
	public GUITexture replay;
	public GUITexture next;
	public int i;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// "replay" reloads the current scene; "next" loads the scene after it.
		if(Input.GetMouseButtonDown(0))
        {
			if(replay.HitTest(Input.mousePosition))
				Application.LoadLevel(Application.loadedLevel);
		}
		if(Input.GetMouseButtonDown(0))
        {
			if(next.HitTest(Input.mousePosition))
				Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
