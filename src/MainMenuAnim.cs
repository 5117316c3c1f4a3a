/*
 * Plays menu item animations: opening goes first to last, starting an item's StartAnim coroutine
 * when it has an AnimDelay or else its tween; closing walks last to first and toggles only items
 * having AnimDelay.
 */
using UnityEngine;

public class MainMenuAnim : MonoBehaviour {
	
	public GameObject[] MainMenuItems;
	void OnEnable()
	{
	}
	
	public void MainMenuOpenAnim () {
		for(int i=0;i<MainMenuItems.Length;i++)
		{
			if(MainMenuItems[i].GetComponent<AnimDelay>() != null)
			{

				MainMenuItems[i].GetComponent<AnimDelay>().StartCoroutine("StartAnim");
			}
			else{
				MainMenuItems[i].GetComponent<EasyTween>().OpenCloseObjectAnimation();
				
			}
		}
	}
	
	public void MainMenuCloseAnim()
	{
		for(int i=MainMenuItems.Length-1;i>-1;i--)
		{
			if(MainMenuItems[i].GetComponent<AnimDelay>() != null)
			{
				MainMenuItems[i].GetComponent<EasyTween>().OpenCloseObjectAnimation();

			}
		}
	}
}
