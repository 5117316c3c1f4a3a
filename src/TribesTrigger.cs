/*
 * Sets GameManager.Level_Failed as soon as a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class TribesTrigger : MonoBehaviour
{
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			GameManager.Level_Failed = true;
		}
		
	}
}
