/*
 * Waits for the end of the first frame, then plays the assigned tween.
 */
using UnityEngine;
using System.Collections;

public class ActivateOnEnable : MonoBehaviour {

	public EasyTween EasyTweenStart;
	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForEndOfFrame();
		EasyTweenStart.OpenCloseObjectAnimation();
	}


}
