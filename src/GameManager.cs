/*
 * Holds static game-state flags. Start calls ResetData, which clears GAME_OVER and GAME_PAUSED
 * whenever this component starts.
 */
using System;
using global::System.Collections;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
	[NonSerialized]
	public static bool GAME_OVER;

	[NonSerialized]
	public static bool GAME_PAUSED;

	[NonSerialized]
	public static bool GAME_QUIT;

	[NonSerialized]
	public static bool isLevelCompleted;

	[NonSerialized]
	public static int UnlockLevels;

	public virtual void Start()
	{
		GameManager.ResetData();
	}

	/// <summary>
	/// GAME_QUIT, isLevelCompleted and UnlockLevels are left unchanged.
	/// </summary>
	public static void ResetData()
	{
		GameManager.GAME_OVER = false;
		GameManager.GAME_PAUSED = false;
	}

	public virtual void Main()
	{
	}

	public GameManager()
	{
	}
}
