/*
 * Copies the level's scene settings into static fields in Awake, so other scripts reach the UI,
 * the player, the fade and the kill target without a reference. It also resets the kill count, the
 * complete and failed flags and the failure cause for the new level.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static string MenuScreen;
	public static bool is_Crouched;
	public static int EnemiesKilled;
	public static int EnemiesToKill;
	public static bool Level_Complete;
	public static bool Level_Failed;
	public static string LevelFailed_Cause;
	public static UIController UC;
	public static GameObject _Player;
	public static Fade Fade_Script;

	public string[] Starting_Story;
	public string[] Ending_Story;
	public UIController UI_Controller;
	public GameObject Player;
	public Fade Fade_Obj;
	public int Enemies_To_Kill;

	/// <summary>
	/// The level is over once it is complete or failed.
	/// </summary>
	public static bool GameOver
	{
		get { return Level_Complete || Level_Failed; }
	}

	void Awake()
	{
		UC = UI_Controller;
		_Player = Player;
		Fade_Script = Fade_Obj;
		EnemiesToKill = Enemies_To_Kill;
		EnemiesKilled = 0;
		Level_Complete = false;
		Level_Failed = false;
		LevelFailed_Cause = string.Empty;
	}

	/// <summary>
	/// Needs Awake to have run first, because UC stays null until then.
	/// </summary>
	public static void Change_Task(string Task)
	{
		UC.Task_Text.text = Task;
	}
}
