/*
 * Runs the level selection screen. Start reads the highest cleared mission index from player
 * preferences, and each frame Update reveals the levels up to that index, then handles touches on
 * the level buttons and a back button. A touch that begins over a button shows its highlighted
 * texture. A touch that ends over a level stores its index under "level" and loads the city scene
 * only when that level is unlocked. The back button and the Android escape key both return to the
 * main menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectLevel : MonoBehaviour
{
    public GUITexture back;
    public GUITexture laoding;
    public GameObject[] lockedImg;
    public GUITexture[] levels;
    public Texture2D[] normalTexutre;
    public Texture2D[] levelSecelctor;
    public Texture2D[] backSecelctor;
    public int unlocked;
    public AudioClip button_click;
    private int a;

    // Use this for initialization
	public virtual void Start()
	{
        // Time is set back to 1 in case a paused game left it slowed or stopped when returning
        // here.
        Time.timeScale = 1;
        unlocked = PlayerPrefs.GetInt("MissionClear");
        Debug.Log(unlocked);
        laoding.active = false;

	}
	
	// Update is called once per frame
	public virtual void Update()
	{
        // This runs every frame but only activates objects, so levels revealed earlier stay
        // revealed.
        lock_unlock();


        if (Application.platform == RuntimePlatform.Android)
        {

           
            if (Input.GetKey(KeyCode.Escape))
            {
                // The escape key returns to the menu after the 0.2 s wait in level_to_load rather
                // than at once.
                StartCoroutine(level_to_load());
            }
        }







        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    for (int i = 0; i < levels.Length; i++)
                    {
                        if (levels[i].HitTest(touch.position))
                        {
                            // levelSecelctor and normalTexutre are indexed in step with levels, so
                            // all three arrays need the same order.
                            levels[i].texture = levelSecelctor[i];
							if(PlayerPrefs.GetInt("Sound") == 0)
                            audio.PlayOneShot(button_click);
							
                        }
                    }
                    if (back.HitTest(touch.position))
                    {
						if(PlayerPrefs.GetInt("Sound") == 0)
                        audio.PlayOneShot(button_click);
                        back.texture = backSecelctor[1];
                        
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    for (int i = 0; i < levels.Length; i++)
                    {
                        if (levels[i].HitTest(touch.position))
                        {

                            // The index is saved even for a locked level; only the scene load is
                            // gated.
                            PlayerPrefs.SetInt("level", i);
                            // Level i is playable when i <= unlocked; for example, unlocked 2
                            // opens levels 0, 1 and 2.
                            if (i <= unlocked)
                            {
                           Application.LoadLevel("TheCity");
		
							laoding.active = true;
                            }

                        }
                    }
                    if (back.HitTest(touch.position))
                    {
                        Application.LoadLevel("MainMenu");
                    }
                    // Every ended touch restores all level buttons to their normal textures.
                    for (int i = 0; i < levels.Length; i++)
                        levels[i].texture = normalTexutre[i];

                    
                    back.texture = backSecelctor[0];

                }
            }
        }

	}


    public virtual  void lock_unlock()
    {
        // The bound is inclusive, so with unlocked at 0 level 0 is still revealed.
        for (int i = 0; i <= unlocked; i++)
        {
            
            lockedImg[i].active= false;
            levels[i].active = true;
        }
    }
    public virtual  IEnumerator level_to_load()
    {
        yield return  new WaitForSeconds(0.2f);
        Application.LoadLevel("MainMenu");
    }

    public virtual void Main()
    {
    }

}
