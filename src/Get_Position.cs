/*
 * When this object is disabled, Looking is moved to this object's last position.
 */
using UnityEngine;

public class Get_Position : MonoBehaviour
{
	public GameObject Looking;
	
	void Start()
	{
		
	}
	
	void OnDisable()
	{
		Looking.transform.position = gameObject.transform.position;
	}
}
