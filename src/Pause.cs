/*
 * Handles touches on four GUITexture buttons: pause, resume, quit and replay. A touch that begins
 * over a button swaps it to its pressed texture, and a touch that ends over a button performs its
 * action. Pause starts the PauseMenu coroutine, which shows the pause window and, after a short
 * delay, slows time and sets the static isPaused flag. The other three buttons restore normal
 * time, hide the window and park it off its shown position, then either continue play, load the
 * main menu or reload the current level. Click sounds play only while the "Sound" preference is 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pause : MonoBehaviour
{
    public GUITexture pause;
    public GUITexture resume;
    public GUITexture quit;
    public GUITexture rePlay;
    public Texture2D[] pauseSelectors;
    public Texture2D[] resumeSelectors;
    public Texture2D[] quitSelectors;
    public Texture2D[] replaySelectors;
    public GameObject pasuseWindow;
    /// <summary>
    /// The field is static, so every instance and any other script share one pause state.
    /// </summary>
    [NonSerialized]
    public static bool isPaused;
    public AudioClip button_click;
    public bool ischartboostads = true;
    // Use this for initialization
	public virtual void Start()
	{
        pasuseWindow.active = false;
        // While hidden, the window is parked at y 1.5; PauseMenu moves it to y 0.5 to show it, and
        // each exit path puts it back here.
        pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
        isPaused = false;

	}
	
	// Update is called once per frame
	public virtual void Update()
	{
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                // Began only swaps to the pressed texture at index 1 and plays the click; actions
                // wait for Ended, which tests the lift-off position.
                if (touch.phase == TouchPhase.Began)
                {
                    if (pause.HitTest(touch.position))
                    {
						if(PlayerPrefs.GetInt("Sound") == 0)
                   		     audio.PlayOneShot(button_click);
                       
                        pause.texture = pauseSelectors[1];
                    }
                    else if (resume.HitTest(touch.position))
                    {
						if(PlayerPrefs.GetInt("Sound") == 0)
                        audio.PlayOneShot(button_click);
                       
                        resume.texture = resumeSelectors[1];
                    }
                    else if (quit.HitTest(touch.position))
                    {
						if(PlayerPrefs.GetInt("Sound") == 0)
                        audio.PlayOneShot(button_click);
                        
                        quit.texture = quitSelectors[1];
                    }
                    else if (rePlay.HitTest(touch.position))
                    {
						if(PlayerPrefs.GetInt("Sound") == 0)
                            audio.PlayOneShot(button_click);

                        rePlay.texture = replaySelectors[1];
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    if (pause.HitTest(touch.position))
                    {
                        // Pause is ignored after game over, and ignored once isPaused is set, so
                        // tapping pause while the menu is up does nothing.
                        if (!CityGameManager.is_game_over)
                        {
                            
                            if (!isPaused)
                                StartCoroutine(PauseMenu());
                        }
                    }
                    else if (resume.HitTest(touch.position))
                    {
                        // This stops a PauseMenu that is still in its 0.2 s wait, which would
                        // otherwise slow time again after the resume.
                        StopAllCoroutines();
                        Time.timeScale = 1;
                        isPaused = false;
                        pasuseWindow.active = false;
                        pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
                        ischartboostads = true;
                    }
                    else if (quit.HitTest(touch.position))
                    {
                        // Time.timeScale is global and persists across scene loads, so it is
                        // restored before leaving the scene.
                        Time.timeScale = 1;
                        isPaused = false;
                        pasuseWindow.active = false;
                        pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
                        Application.LoadLevel("MainMenu");
                    }
                    else if (rePlay.HitTest(touch.position))
                    {
                        Time.timeScale = 1;
                        isPaused = false;
                        pasuseWindow.active = false;
                        pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0f);
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    // Any ended touch resets all four buttons to their normal texture at index 0,
                    // whether or not it hit a button.
                    pause.texture = pauseSelectors[0];
                    resume.texture = resumeSelectors[0];
                    quit.texture = quitSelectors[0];
                    rePlay.texture = replaySelectors[0];
                }
            }
        }

	}

    public virtual  IEnumerator PauseMenu()
    {
        pasuseWindow.active = true;
        pasuseWindow.transform.position = new Vector3(0.5f, 0.5f, 0f);
        // WaitForSeconds counts scaled time, so the wait comes before time is slowed; at timeScale
        // 0.001, a 0.2 s wait would last about 200 real seconds.
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.001f;
        isPaused = true;
		
        Debug.Log("Time" + isPaused);
    
    }




    public virtual void Main()
    {
    }

}
