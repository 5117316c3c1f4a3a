/*
 * Reports whether the enemy can see the player: the trigger volume records a Player-tagged object
 * in range, and each physics step a linecast toward it sets Enemy_Detected once the first collider
 * hit is tagged Player.
 */
using UnityEngine;

public class AI_Vision : MonoBehaviour {
	[HideInInspector]
	public bool Enemy_Detected;
	private bool Enemy_In_Range;
	private RaycastHit R_Hit;
	[HideInInspector]
	public GameObject _Player;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (_Player != null) 
		{
			if (Enemy_In_Range && Enemy_Detected == false) 
			{
				if (Physics.Linecast (transform.position, _Player.transform.position, out R_Hit)) 
				{
					if (R_Hit.collider.gameObject.tag == "Player") 
					{
						Enemy_Detected = true;
					}
				}
			
			} 
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			_Player = col.gameObject;
			Enemy_In_Range = true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			_Player = null;
			Enemy_In_Range = false;
			// Leaving range clears detection, the only reset.
			Enemy_Detected = false;
		}
	}
}
