/*
 * Each time this object is enabled, it starts a coroutine that waits three seconds and then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Destroy_OnEnable : MonoBehaviour
{
	void OnEnable()
	{
		StartCoroutine("Wait_To_Disable");
	}
	
	IEnumerator Wait_To_Disable()
	{
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
		yield break;
	}
	
}
