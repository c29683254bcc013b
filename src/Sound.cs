using UnityEngine;

[System.Serializable]
public class Sound : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start ()
	{
        // A "Sound" value of 0 means music on and 1 means off; any other value leaves the music as
        // it is.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audio.Play();
            Debug.Log("SCENE" + PlayerPrefs.GetInt("Sound"));
        }
		else if(PlayerPrefs.GetInt("Sound") == 1)
        {
            audio.Stop();
            Debug.Log("SCENE" + PlayerPrefs.GetInt("Sound"));
        }

	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
}
