/*
 * Runs the game-over screen. Start plays or stops the attached audio according to the "Sound"
 * preference, shows an interstitial ad, then almost freezes time after 2.5 seconds. While
 * CityGameManager.is_game_over is set, Update handles replay and quit touches.
 */
using System;
using global::System.Collections;
using UnityEngine;

[Serializable]
public class GameOver : MonoBehaviour
{
	public GUITexture rePlay;

	public GUITexture quit;

	public Texture2D[] rePlaySelectors;

	public Texture2D[] quitSelectors;

	public AudioClip button_click;

	public IEnumerator Start()
	{
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			base.audio.Play();
		}
		else if (PlayerPrefs.GetInt("Sound") == 1)
		{
			base.audio.Stop();
		}
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(string.Empty);
		// WaitForSeconds counts scaled time, so if time was already slowed to 0.01, this wait
		// lasts far longer in real time.
		yield return new WaitForSeconds(2.5f);
		Time.timeScale = 0.001f;
	}

	public virtual void Update()
	{
		if (CityGameManager.is_game_over)
		{
			if (Input.touchCount > 0)
			{
				Touch[] touches = Input.touches;
				int num = 0;
				int length = touches.Length;
				while (num < length)
				{
					Touch touch = touches[num];
					if (touch.phase == TouchPhase.Began)
					{
						// Texture index 1 is the pressed look and index 0 the normal one, so each
						// selector array needs at least two entries.
						if (rePlay.HitTest(touch.position))
						{
							if (PlayerPrefs.GetInt("Sound") == 0)
							{
								base.audio.PlayOneShot(button_click);
							}
							rePlay.texture = rePlaySelectors[1];
						}
						else if (quit.HitTest(touch.position))
						{
							if (PlayerPrefs.GetInt("Sound") == 0)
							{
								base.audio.PlayOneShot(button_click);
							}
							quit.texture = quitSelectors[1];
						}
					}
					else if (touch.phase == TouchPhase.Ended)
					{
						if (rePlay.HitTest(touch.position))
						{
							// Time scale is reset before loading, because a slowed time scale
							// would otherwise carry into the next scene.
							Time.timeScale = 1f;
							Application.LoadLevel(Application.loadedLevel);
						}
						else if (quit.HitTest(touch.position))
						{
							Time.timeScale = 1f;
							Application.LoadLevel("LevelSelection");
						}
						// Both buttons return to their normal texture on any touch end, even one
						// outside both buttons.
						rePlay.texture = rePlaySelectors[0];
						quit.texture = quitSelectors[0];
					}
					num++;
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public GameOver()
	{
	}
}
