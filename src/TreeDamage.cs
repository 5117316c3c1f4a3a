using UnityEngine;
using System.Collections;

public class TreeDamage : MonoBehaviour
{
	int health;

	public TreeDamage()
	{
		
	}
	void Start()
	{
		health = 100;
	}
	
	/// <summary>
	/// Health starts at 100 and drops 25 per hit (75, 50, 25, 0, -25), so the tree falls only on
	/// the fifth hit.
	/// </summary>
	public void ApplyCustomDamage()
	{
		this.health = this.health - 25;
		if (this.health < 0)
		{
			// Add a Rigidbody only if none exists, so the tree never gets two.
			bool flag = !this.GetComponent<Rigidbody>();
			if (flag)
			{
				base.gameObject.AddComponent(typeof(Rigidbody));
			}
			// Unity allows only a convex collider on a moving Rigidbody, so the mesh collider is
			// swapped for the capsule.
			base.gameObject.GetComponent<MeshCollider>().enabled = false;
			base.gameObject.GetComponent<CapsuleCollider>().enabled = true;
			base.StartCoroutine("DropTree");
		}
	}
	
	private IEnumerator DropTree()
	{
		// The tree is destroyed 4 seconds after the falling hit. Angular drag is added after the
		// first second.
		yield return new WaitForSeconds(1f);
		base.gameObject.GetComponent<Rigidbody>().angularDrag = 2f;
		yield return new WaitForSeconds(3f);
		Object.Destroy(base.gameObject);
		yield break;
	}
}
