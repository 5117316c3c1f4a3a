/*
 * When a collider tagged Stone hits this object, it deals 150 damage to this object's
 * BreakableObject component and then switches the listed objects on or off.
 */
using UnityEngine;

public class Stone_Hit : MonoBehaviour
{
	public GameObject[] Object_To_Activate;
	public GameObject[] Object_To_Deactivate;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Stone")
		{
			// Requires a BreakableObject component on this same object.
			GetComponent<BreakableObject>().ApplyDamage(150f);

			for (int i = 0; i < Object_To_Activate.Length; i++)
			{
				Object_To_Activate[i].SetActive(true);
			}
			foreach (GameObject obj in Object_To_Deactivate)
			{
				obj.SetActive(false);
			}
		}
	}
}
