/*
 * When an object tagged Player enters this trigger, the activate and deactivate lists go to the
 * shared GameManager.Fade_Script. Two seconds later the door container is activated and this
 * trigger object is destroyed.
 */
using UnityEngine;
using System.Collections;
using LHToolkit;

public class Open_Lock_Trigger : MonoBehaviour
{
	public GameObject[] ObjectsToActivate;
	public GameObject[] ObjectsToDeactivate;
	public LHContainer DoorObj;
	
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
			GameManager.Fade_Script.Fade_Func(ObjectsToActivate, ObjectsToDeactivate);
			StartCoroutine("WaitToFade");
		}
	}

	/// <summary>
	/// The door opens only after the two-second wait that follows the fade call.
	/// </summary>
	IEnumerator WaitToFade()
	{
		yield return new WaitForSeconds(2f);
		DoorObj.Activate();
		Destroy(this.gameObject);
		yield break;
	}
}
