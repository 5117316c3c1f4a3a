/*
 * Picks the starting panel from the shared GameManager.MenuScreen value, runs timed fade
 * transitions between the main menu and level select panels, and opens outside pages. Picking a
 * level shows a loading panel and starts an asynchronous scene load, whose progress Update mirrors
 * once the load flag is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

public class HomeButtonControllers : MonoBehaviour
{
	
	public GameObject GameLoadingPanel;	
	public GameObject MainMenuPanel;
	public GameObject LevelSelectPanel;
	public GameObject FadeObject;
	public GameObject LevelLoadPanel;
	AsyncOperation async;
	public UnityEngine.UI.Text AsyncProgress;
	public Image LoadImage;

	private bool bartrue = false;
	
	void Awake()
	{
		// Clearing MenuScreen after reading it makes the requested panel apply to this one entry
		// only; any other value falls back to the loading panel.
		if(GameManager.MenuScreen == "MainMenu")
		{
			GameManager.MenuScreen = string.Empty;
			FadeObject.SetActive(false);
			GameLoadingPanel.SetActive(true);
		}
		else if(GameManager.MenuScreen == "LevelSelect")
		{
			GameManager.MenuScreen = string.Empty;
			FadeObject.SetActive(false);
			LevelSelectPanel.SetActive(true);
		}

		else
		{
			FadeObject.SetActive(false);
			GameLoadingPanel.SetActive(true);
		}
	}

	void Update()
	{
		// Guarded by the flag because async stays null until a level load starts; a progress of
		// 0.45 shows as 45% and a 0.45 fill.
		if(bartrue)
		{
			AsyncProgress.text=(int)(async.progress*100)+"%";
			LoadImage.fillAmount = async.progress;
			
		}
		
	}
	
	public void BtnPlay()
	{
		StartCoroutine("MainMenu_To_LevelSelection");
	}
	
	public void Rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sample.game");
	}
	
	public void Moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	
	public void Policy_Btn()
	{
		
		Application.OpenURL("http://studio.example/privacy.html"); 
	}
	
	public void BtnBack()
	{
		StartCoroutine("LevelSelection_To_MainMenu");
	}

	public void LevelLoader(int levelIndex)
	{

		StartCoroutine("LevelSelection_To_GamePlay",levelIndex);
		
	}
	
	/// <summary>
	/// Each one-second wait gives the preceding tween time to run; the panels swap between the two
	/// fade calls.
	/// </summary>
	public IEnumerator MainMenu_To_LevelSelection()
	{
		MainMenuPanel.GetComponent<MainMenuAnim>().MainMenuCloseAnim();
		yield return new WaitForSeconds(1f);
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		yield return new WaitForSeconds(1f);
		MainMenuPanel.SetActive(false);
		LevelSelectPanel.SetActive(true);
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		yield return new WaitForSeconds(1f);
	}
	
	public IEnumerator LevelSelection_To_MainMenu()
	{
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		yield return new WaitForSeconds(1f);
		GameLoadingPanel.SetActive(true);
		LevelSelectPanel.SetActive(false);
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
	} 
	
	public IEnumerator LevelSelection_To_GamePlay(int LevelIndex)
	{
		LevelSelectPanel.SetActive(false);
		LevelLoadPanel.SetActive(true);
		
		bartrue = true;
		// Single mode replaces the menu scene once loading completes.
		async=SceneManager.LoadSceneAsync(LevelIndex, LoadSceneMode.Single);
		yield return null;
	}
	
}
