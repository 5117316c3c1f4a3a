/*
 * On enable, runs one of two timed sequences chosen by isSplash. After ten seconds each plays the
 * fade tweens and removes a named timer object if present. It then either swaps to the current
 * panel and plays its menu animation, or sets MenuScreen and loads scene 9.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour {
	
	public GameObject PreviousPanel;
	public GameObject CurrentPanel;
	public GameObject FadeObject;
	public bool isSplash;
	// Use this for initialization
	void OnEnable ()
	{

		if(!isSplash)
			StartCoroutine("LoadScreen");
		else
			StartCoroutine("Splash");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public IEnumerator LoadScreen()
	{
		yield return new WaitForSeconds(10);

		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();		
		yield return new WaitForSeconds(1);
		
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		
		// Find returns null when no such object exists, so Destroy is only called on an object
		// that was found.
		if(GameObject.Find("ChartboostTimer") != null)
		{
			Destroy(GameObject.Find("ChartboostTimer").gameObject);			
		}
		
		PreviousPanel.SetActive(false);
		CurrentPanel.SetActive(true);
		CurrentPanel.GetComponent<MainMenuAnim>().MainMenuOpenAnim();
	}

	public IEnumerator Splash()
	{		                                     
		yield return new WaitForSeconds(10);

		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		yield return new WaitForSeconds(2);

		if(GameObject.Find("ChartboostTimer") != null)
		{
			Destroy(GameObject.Find("ChartboostTimer").gameObject);			
		}
		
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		// MenuScreen is read by HomeButtonControllers.Awake to choose its starting panel.
		GameManager.MenuScreen="MainMenu";
		SceneManager.LoadScene(9);
	}

}
