/*
 * Deals Damage_Value to any FPSPlayer whose collider enters this object's trigger; other colliders
 * are ignored.
 */
using UnityEngine;

public class AI_Give_Damage : MonoBehaviour {
	public int Damage_Value;

	void Start () {
	
	}
	
	
	void Update () {
	
	}
	void OnTriggerEnter (Collider col)
	{
		FPSPlayer player = col.gameObject.GetComponent<FPSPlayer> ();
		if (player != null)
		{
			player.ApplyDamage (Damage_Value, null, false);
		}
	}
}
