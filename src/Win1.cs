/*
 * Drives the two touch buttons of a game-over screen, replay and next. Start plays or stops the
 * music according to the Sound preference, asks a scene object to show ads, then after one second
 * slows time to 0.001. A touch-down over a button shows its pressed texture, and lifting over it
 * restores time and loads a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Win1 : MonoBehaviour {
	
	public GUITexture rePlay;
	public GUITexture next;
	
	public Texture2D[] rePlaySelectors;
	public Texture2D[] nextSelectors;
	
	public AudioClip button_click;

    public virtual System.Collections.IEnumerator Start()
    {

		if(PlayerPrefs.GetInt("Sound") == 0)
			audio.Play();
		else if(PlayerPrefs.GetInt("Sound") ==1)
			audio.Stop();
		
		GameObject.Find("LeadBoltAd").SendMessage("showAds");
		yield return new WaitForSeconds(1);
		Time.timeScale = 0.001f; 
	}
		
		public virtual void Update (){
		
		if( CityGameManager.is_game_over == true){
	    if (Input.touchCount > 0 ) 
		{
			foreach (Touch touch in Input.touches) 
			{
			if (touch.phase == TouchPhase.Began) 
			{
				if( rePlay.HitTest(touch.position))
				{
					if(PlayerPrefs.GetInt("Sound") ==0)
						audio.PlayOneShot(button_click);
					rePlay.texture = rePlaySelectors[1];
				}
				else if(next.HitTest(touch.position))
				{
					if(PlayerPrefs.GetInt("Sound") ==0)
						audio.PlayOneShot(button_click);
					next.texture = nextSelectors[1];
				}
			}
			// Every touch end returns both buttons to texture 0, and time is set back to 1 before
			// loading, since timeScale outlasts the scene.
			if (touch.phase == TouchPhase.Ended) 
			{
		  	if( rePlay.HitTest(touch.position))
			{
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(next.HitTest(touch.position))
			{
				Time.timeScale = 1;
				Application.LoadLevel("LevelSelection");
			}
			rePlay.texture = rePlaySelectors[0];
			next.texture = nextSelectors[0];
			}
		}
	}


	}
	}
}
