/*
 * Gives the object 100 health and takes 25 per call; once health drops below zero, the tree gets
 * physics and falls, and is destroyed a few seconds later.
 */
using UnityEngine;
using System.Collections;

public class TreeDamage : MonoBehaviour
{
	int health;

	void Start()
	{
		health = 100;
	}
	
	public void ApplyCustomDamage()
	{
		// The test is strictly below zero, so four hits reach 0 and only the fifth, at -25, starts
		// the fall; any later hit starts DropTree again.
		health = health - 25;
		if (health < 0)
		{
			if (!GetComponent<Rigidbody>())
			{
				gameObject.AddComponent(typeof(Rigidbody));
			}
			// Requires both a MeshCollider and a CapsuleCollider on this object.
			gameObject.GetComponent<MeshCollider>().enabled = false;
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
			StartCoroutine("DropTree");
		}
	}
	
	private IEnumerator DropTree()
	{
		yield return new WaitForSeconds(1f);
		// Angular drag is raised one second after the fall starts, and the object is removed three
		// seconds after that.
		gameObject.GetComponent<Rigidbody>().angularDrag = 2f;
		yield return new WaitForSeconds(3f);
		Destroy(gameObject);
		yield break;
	}
}
