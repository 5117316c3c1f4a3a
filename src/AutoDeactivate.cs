/*
 * Every time this object is enabled, it waits Time seconds, switches on ObjectToActivate if one is
 * assigned, then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class AutoDeactivate : MonoBehaviour {
	public float Time;
	public GameObject ObjectToActivate;
	void OnEnable () 
	{
		StartCoroutine ("Deactivate");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public IEnumerator Deactivate()
	{
		yield return new WaitForSeconds (Time);
		if (ObjectToActivate != null) 
		{
			ObjectToActivate.SetActive (true);
		}
		gameObject.SetActive (false);
	}
}
