/*
 * Draws an immediate-mode pause dialog at the center of the screen, with restart, home and resume
 * texture buttons. It also holds a similar game-over dialog that nothing here calls. Start caches
 * the screen size and works out both dialog rectangles. OnGUI then redraws the pause dialog on
 * every GUI event and freezes time each time, so resume is the only button that keeps the current
 * scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class NewGuiScripteForTest : MonoBehaviour
{
    public Rect GameOverRect;
    public Texture2D GameOverTex;
    public Texture2D RestartTex;
    public Texture2D HomeTex;
    public Rect GamePauseRect;
    public Texture2D GamePauseTex;
    private int w, h;


    public Texture2D ResumeTex;

    // Use this for initialization
	public virtual void Start()
	{
        w = Screen.width; 
        h = Screen.height;
        // Both rects are 60% of the width and 50% of the height, offset so their center sits at
        // the screen center; for a 1000x600 screen this gives (200, 150, 600, 300).
        GamePauseRect = new Rect(w * 0.5f - 0.6f * w * 0.5f, h * 0.5f - 0.5f * h * 0.5f, 0.6f * w, 0.5f * h);
        GameOverRect = new Rect(w * 0.5f - 0.6f * w * 0.5f, h * 0.5f - 0.5f * h * 0.5f, 0.6f * w, 0.5f * h);

	}
	
	// Update is called once per frame
	public virtual void Update()
	{
    }

    public virtual void OnGUI()
    {
        ShowPauseGameDialog();
    }
    public virtual void ShowGameOverDialog()
    {
        Time.timeScale = 0;      
           GUI.DrawTexture(GameOverRect, GameOverTex);
          
            // Button width and height both use w, so buttons stay square on any aspect ratio, and
            // y at 47% of the height places them inside the dialog band.
            if (GUI.Button(new Rect(w * 0.39f, h * 0.47f,w * 0.1f,w * 0.1f), RestartTex))
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(w * 0.53f, h * 0.47f,  w * 0.1f, w * 0.1f), HomeTex))
            {
                Application.LoadLevel(0);
                
            }
      
    }
    public virtual void ShowPauseGameDialog()
    {
            // This runs on every OnGUI call, so time stays frozen for as long as the component is
            // enabled.
            Time.timeScale = 0;
           GUI.DrawTexture(GamePauseRect, GamePauseTex);
         
            if (GUI.Button(new Rect(w * 0.3f ,h * 0.47f ,w* 0.1f,w * 0.1f),RestartTex))
            {
                Application.LoadLevel(Application.loadedLevelName);
                
            }
            if (GUI.Button(new Rect(w * 0.45f, h * 0.47f,  w * 0.1f, w * 0.1f), HomeTex))
            {
                Application.LoadLevel(0);
               
            }
        
            if (GUI.Button(new Rect(w * 0.6f, h * 0.47f,  w * 0.1f, w * 0.1f), ResumeTex))
            {
                // Only the resume button puts time back to normal speed; it also hides the dialog.
                Time.timeScale = 1;
                // With the component disabled, OnGUI stops running; otherwise the next GUI event
                // would draw the dialog again and set timeScale back to 0.
                enabled = false;
               
            }
       
    }
    

    public virtual void Main()
    {
    }

}
