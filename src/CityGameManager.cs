/*
 * Runs one timed city mission, chosen by the saved "level" preference. Start hides every mission
 * object and instruction text, turns on the chosen mission with its time limit, shows its
 * instruction for five seconds and then shows the tap prompt. Update waits for the first tap and
 * then counts the timer down. It ends the round as failed when time reaches zero, or as complete
 * once the static checkPoint counter reaches that mission's target. The static flags is_game_over,
 * ScrnTap and checkPoint can be read from other scripts; GameOver reads is_game_over.
 */
using System;
using global::System.Collections;
using UnityEngine;

[Serializable]
public class CityGameManager : MonoBehaviour
{
	[NonSerialized]
	public static int checkPoint;

	public float completionTime = 90f;

	public GameObject taskComp;

	public GameObject taskFail;

	public GameObject[] missions;

	public GUIText timer;

	[NonSerialized]
	public static int i;

	private object mission_Status;

	public bool instrution = true;

	[NonSerialized]
	public static bool is_game_over;

	public GUIText[] Inst;

	public GUITexture tap;

	[NonSerialized]
	public static bool ScrnTap;

	public IEnumerator Start()
	{
		CityGameManager.is_game_over = false;
		CityGameManager.ScrnTap = false;
		Debug.Log("LEVELSELECET" + PlayerPrefs.GetInt("level"));
		CityGameManager.checkPoint = 0;
		int num = 0;
		int length = missions.Length;
		while (num < length)
		{
			missions[num].active = false;
			num++;
		}
		int num2 = 0;
		int length2 = Inst.Length;
		while (num2 < length2)
		{
			Inst[num2].active = false;
			num2++;
		}
		// Time scale is set back to full speed here because the end of a round drops it to 0.01,
		// and the instruction wait below runs on scaled time.
		Time.timeScale = 1f;
		taskFail.active = false;
		taskComp.active = false;
		// A boxed int is stored, so the later object.Equals checks match only exact int values 0
		// to 4.
		mission_Status = PlayerPrefs.GetInt("level");
		Debug.Log(mission_Status);
		// A level outside 0 to 4 matches no case. Every mission stays hidden and instrution stays
		// true, so Update does nothing even though the tap prompt still appears.
		switch (mission_Status is int ? (int)mission_Status : (-1))
		{
		case 0:
			missions[0].active = true;
			completionTime = 90f;
			Inst[0].active = true;
			yield return new WaitForSeconds(5f);
			Inst[0].active = false;
			instrution = false;
			break;
		case 1:
			missions[1].active = true;
			completionTime = 110f;
			Inst[1].active = true;
			yield return new WaitForSeconds(5f);
			Inst[1].active = false;
			instrution = false;
			break;
		case 2:
			missions[2].active = true;
			completionTime = 180f;
			Inst[2].active = true;
			yield return new WaitForSeconds(5f);
			Inst[2].active = false;
			instrution = false;
			break;
		case 3:
			missions[3].active = true;
			completionTime = 220f;
			Inst[3].active = true;
			yield return new WaitForSeconds(5f);
			Inst[3].active = false;
			instrution = false;
			break;
		case 4:
			missions[4].active = true;
			completionTime = 225f;
			Inst[4].active = true;
			yield return new WaitForSeconds(5f);
			Inst[4].active = false;
			instrution = false;
			break;
		}
		// The tap prompt appears only after the instruction text has been hidden.
		tap.active = true;
	}

	public virtual void Update()
	{
		if (!instrution)
		{
			if (Input.GetMouseButtonDown(0))
			{
				tap.active = false;
				CityGameManager.ScrnTap = true;
			}
			// The clock starts only after the first tap and stops once the round has ended.
			if (!CityGameManager.is_game_over && CityGameManager.ScrnTap)
			{
				completionTime -= Time.deltaTime;
			}
			// Whole seconds are shown as minutes and seconds; for example, 75.6 truncates to 75
			// and shows "01 : 15".
			timer.text = "TIME  " + string.Format("{0:00} : {1:00}", (int)completionTime / 60, (int)completionTime % 60);
			if (completionTime <= 0f)
			{
				taskFail.active = true;
				Time.timeScale = 0.01f;
				// Clamping to zero keeps the display at "00 : 00" and blocks every completion
				// check below, since each one requires time left.
				completionTime = 0f;
				CityGameManager.is_game_over = true;
				CityGameManager.ScrnTap = false;
			}
			// Checkpoint targets for levels 0 to 4 are 2, 3, 5, 6 and 7. MissionClear is saved as
			// 1, 2, 3, 4 and 4.
			if (object.Equals(mission_Status, 0))
			{
				if (CityGameManager.checkPoint == 2 && !(completionTime <= 0f))
				{
					taskComp.active = true;
					PlayerPrefs.SetInt("MissionClear", 1);
					// Resetting checkPoint stops the same completion from firing again on a later
					// frame.
					CityGameManager.checkPoint = 0;
					Time.timeScale = 0.01f;
					CityGameManager.is_game_over = true;
					CityGameManager.ScrnTap = false;
				}
			}
			else if (object.Equals(mission_Status, 1))
			{
				if (CityGameManager.checkPoint == 3 && !(completionTime <= 0f))
				{
					taskComp.active = true;
					PlayerPrefs.SetInt("MissionClear", 2);
					CityGameManager.checkPoint = 0;
					Time.timeScale = 0.01f;
					CityGameManager.is_game_over = true;
					CityGameManager.ScrnTap = false;
				}
			}
			else if (object.Equals(mission_Status, 2))
			{
				if (CityGameManager.checkPoint == 5 && !(completionTime <= 0f))
				{
					taskComp.active = true;
					PlayerPrefs.SetInt("MissionClear", 3);
					CityGameManager.checkPoint = 0;
					Time.timeScale = 0.01f;
					CityGameManager.is_game_over = true;
					CityGameManager.ScrnTap = false;
				}
			}
			else if (object.Equals(mission_Status, 3))
			{
				if (CityGameManager.checkPoint == 6 && !(completionTime <= 0f))
				{
					taskComp.active = true;
					PlayerPrefs.SetInt("MissionClear", 4);
					CityGameManager.checkPoint = 0;
					Time.timeScale = 0.01f;
					CityGameManager.is_game_over = true;
					CityGameManager.ScrnTap = false;
				}
			}
			else if (object.Equals(mission_Status, 4))
			{
				if (CityGameManager.checkPoint == 7 && !(completionTime <= 0f))
				{
					taskComp.active = true;
					PlayerPrefs.SetInt("MissionClear", 4);
					CityGameManager.checkPoint = 0;
					Time.timeScale = 0.01f;
					CityGameManager.is_game_over = true;
					CityGameManager.ScrnTap = false;
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public CityGameManager()
	{
	}
}
