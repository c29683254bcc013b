/*
 * Draws a full-screen splash image with a loading image near the bottom, then loads the scene at
 * build index 1.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class splash : MonoBehaviour
{
    public Texture splashTexture;
    public Texture loadingTexture;
    public GUISkin guiSkin;

    public virtual void Start()
    {
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture);
        // The loading image spans 40% of screen width and 15% of its height, starting 35% from the
        // left and 80% down.
        GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height * 0.15f), loadingTexture);
        Invoke("LoadMenueScene", 0f);
    }

    public virtual void LoadMenueScene()
    {
        Application.LoadLevel(1);
    }

}
