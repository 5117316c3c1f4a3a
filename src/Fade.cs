/*
 * Plays a timed fade transition that swaps two sets of objects while the screen is covered. Start
 * first puts both sets in their pre-fade state and hides the fade objects, then picks one
 * sequence: LastScene, CruiseScene or Activate. Each sequence shows FadeIn, swaps the sets, shows
 * FadeOut, and after two more seconds deactivates this object; Activate and LastScene also hand
 * Ins to GameManager.Change_Task. Fade_Func lets other code rerun the cruise sequence with new
 * object lists.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour {
	public GameObject FadeIn;
	public GameObject FadeOut;
	public GameObject[] ObjectsToActivate;
	public GameObject[] ObjectsToDeActivate;
	public string Ins;
	public bool IsLastScene;
	public bool IsCruiseScene;
	// Use this for initialization
	void Start () {

		for (int a = 0; a < ObjectsToActivate.Length; a++) {
			ObjectsToActivate [a].SetActive (false);
		}

		for (int b = 0; b < ObjectsToDeActivate.Length; b++) {
			ObjectsToDeActivate [b].SetActive (true);
		}

		FadeIn.SetActive (false);
		FadeOut.SetActive (false);
		if (IsLastScene) {
			StartCoroutine ("LastScene");
		} else if (IsCruiseScene) {
			StartCoroutine ("CruiseScene");
		} else {
			StartCoroutine ("Activate");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public IEnumerator Activate()
	{
		// Timeline: 2 s wait, 2 s of FadeIn, then the swap and FadeOut, and this object turns off
		// 2 s later, 6 s in all; LastScene is the same with a 5 s start, 9 s in all.
		yield return new WaitForSeconds (2.0f);
		FadeIn.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		FadeIn.SetActive (false);
		for (int i = 0; i < ObjectsToActivate.Length; i++) 
		{
			ObjectsToActivate [i].SetActive (true);
		}
		for (int i = 0; i < ObjectsToDeActivate.Length; i++) 
		{
			ObjectsToDeActivate [i].SetActive (false);
		}
		FadeOut.SetActive (true);
		if (Ins != string.Empty) 
		{
			GameManager.Change_Task (Ins);
		}
		yield return new WaitForSeconds (2.0f);
		gameObject.SetActive (false);
	}

	public IEnumerator LastScene()
	{
		yield return new WaitForSeconds (5.0f);
		FadeIn.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		FadeIn.SetActive (false);
		for (int i = 0; i < ObjectsToActivate.Length; i++) 
		{
			ObjectsToActivate [i].SetActive (true);
		}
		for (int i = 0; i < ObjectsToDeActivate.Length; i++) 
		{
			ObjectsToDeActivate [i].SetActive (false);
		}
		FadeOut.SetActive (true);
		if (Ins != string.Empty) 
		{
			GameManager.Change_Task (Ins);
		}
		yield return new WaitForSeconds (2.0f);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Switches this object on and runs CruiseScene on the given objects.
	/// </summary>
	public void Fade_Func(GameObject[] To_Activate, GameObject[] To_DeActivate)
	{
		ObjectsToActivate = To_Activate;
		ObjectsToDeActivate = To_DeActivate;
		// The object must be active before StartCoroutine, which cannot run coroutines on an
		// inactive GameObject.
		gameObject.SetActive (true);
		StartCoroutine ("CruiseScene");
	}

	public IEnumerator CruiseScene()
	{
		FadeIn.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		for (int i = 0; i < ObjectsToActivate.Length; i++) 
		{
			ObjectsToActivate [i].SetActive (true);
		}
		for (int i = 0; i < ObjectsToDeActivate.Length; i++) 
		{
			ObjectsToDeActivate [i].SetActive (false);
		}
		FadeOut.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		gameObject.SetActive (false);
	}
}
