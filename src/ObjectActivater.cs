/*
 * On every enable, all Items are deactivated first and then ObjectToActivate is switched on if
 * assigned, so it stays active even if it is also in Items.
 */
using UnityEngine;



public class ObjectActivater : MonoBehaviour {
	
	
	public GameObject[] Items;
	public GameObject ObjectToActivate; 
	void Start()
	{
	}
	
	void OnEnable()
	{
		for (int i = 0; i < Items.Length; i++)
		{
			Items[i].SetActive(false);
		}
		
		if(ObjectToActivate != null)
		{
			ObjectToActivate.SetActive(true);
		}
	}	
}
