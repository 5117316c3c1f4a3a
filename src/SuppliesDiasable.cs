/*
 * When this object is disabled, a kill is reported through the OnEnemyDead component on the same
 * object, if one is present.
 */
using UnityEngine;

public class SuppliesDiasable : MonoBehaviour
{
	void Start()
	{	
	}
	
	void Update(){}
	
	void OnDisable()
	{
		if (GetComponent<OnEnemyDead>())
		{
			GetComponent<OnEnemyDead>().EnemyDead();
		}
	}
}
