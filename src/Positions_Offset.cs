/*
 * Each time this object is enabled, Player is moved to its position and the object deactivates
 * itself, so every activation repositions the player once.
 */
using UnityEngine;

public class Positions_Offset : MonoBehaviour
{
	public GameObject Player;
	void OnEnable()
	{
		Player_Pos();
	}
	
	void Update()
	{
		
	}
	
	public void Player_Pos()
	{
		this.Player.transform.position = gameObject.transform.position;
		gameObject.SetActive(false);
	}
}
