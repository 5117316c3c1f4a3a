/*
 * Every time this object is enabled, it waits Time seconds, then switches on each non-null entry
 * of ObjectToActivate, switches off each of ObjectToDeActivate, and deactivates itself when
 * Deactivate_This is set.
 */
using UnityEngine;
using System.Collections;

public class AutoObject : MonoBehaviour {
	public float Time;
	public GameObject[] ObjectToActivate;
	public GameObject[] ObjectToDeActivate;
	public bool Deactivate_This;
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
		for (int i = 0; i < ObjectToActivate.Length; i++)
		{
			if(ObjectToActivate [i] != null)
			{
				ObjectToActivate [i].SetActive (true);
			}
		}
		// Runs second, so an object in both arrays ends inactive.
		for (int i = 0; i < ObjectToDeActivate.Length; i++)
		{
			if(ObjectToDeActivate [i] != null)
			{
				ObjectToDeActivate [i].SetActive (false);
			}
		}
		if (Deactivate_This) 
		{
			gameObject.SetActive (false);
		}
	}
}
