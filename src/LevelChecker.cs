/*
 * Hides every level object, makes buttons interactable for the first LevelsUnlocked entries
 * (default 1), then shows only the last unlocked one.
 */
using UnityEngine;

public class LevelChecker : MonoBehaviour {

	public GameObject[] Levels;
	void OnEnable()
	{
		for(int i=0;i<Levels.Length;i++)
		{

			Levels[i].SetActive(false);
		}
		
		for(int i=0;i<PlayerPrefs.GetInt("LevelsUnlocked", 1);i++)
		{

			Levels[i].GetComponent<UnityEngine.UI.Button>().interactable=true;
		}

		Levels[PlayerPrefs.GetInt("LevelsUnlocked", 1)-1].SetActive(true);
	}
	
	void Update()
	{
	}
	
	
}
