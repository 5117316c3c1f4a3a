/*
 * Reports a kill to GameManager and then switches configured objects on or off according to
 * per-object rules. EnemyDead first increments the shared GameManager.EnemiesKilled counter, then
 * walks both object lists, then may raise the level's win or fail flag, and finally can destroy
 * its own object. It is called from outside, for example by SuppliesDiasable when its object is
 * disabled.
 */
using UnityEngine;

public class OnEnemyDead : MonoBehaviour
{
	public int NoOfEnemies;
	public GameObject[] ObjectsToActivate;
	public GameObject[] ObjectsToDeActivate;
	
	/// <summary>
	/// Rule per entry of ObjectsToActivate: fire when the global kill count reaches
	/// GameManager.EnemiesToKill, on every call, or when it reaches NoOfEnemies.
	/// </summary>
	public enum EnabelAfter
	{
		AllEnemyKilled,
		ThisEnemyKilled,
		NoOfEnemyKilled
	}
	
	public enum DisableAfter
	{
		AllEnemyKilled,
		ThisEnemyKilled,
		NoOfEnemyKilled
	}

	/// <summary>
	/// Parallel to ObjectsToActivate by index and must be at least as long, since entry i is read
	/// for object i.
	/// </summary>
	public EnabelAfter[] enableAfter;
	public DisableAfter[] disableAfter;
	//For Winnning or loosing Conditions
	public bool WinTrigger, LooseTrigger;
	public string LooseCondition;
	public bool ToDestroy;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	/// <summary>
	/// The counter is incremented before any check, so the comparisons include this kill; e.g.
	/// NoOfEnemies = 3 matches on the call that moves the count from 2 to 3. Tests use exact
	/// equality, so a count that has already passed the target does not match.
	/// </summary>
	public void EnemyDead()
	{
		GameManager.EnemiesKilled += 1;
		for (int i = 0; i < ObjectsToActivate.Length; i++)
		{
			if (enableAfter[i] == EnabelAfter.AllEnemyKilled)
				{
					if (GameManager.EnemiesKilled == GameManager.EnemiesToKill)
					{
						ObjectsToActivate[i].SetActive(true);
					}
				}
				else if (enableAfter[i] == EnabelAfter.NoOfEnemyKilled)
				{
					if (GameManager.EnemiesKilled == NoOfEnemies)
					{
						ObjectsToActivate[i].SetActive(true);
					}
				}
				else if (enableAfter[i] == EnabelAfter.ThisEnemyKilled)
				{
					ObjectsToActivate[i].SetActive(true);
				}
		}
		//DeEnabling GameObjects System
		for (int i = 0; i < ObjectsToDeActivate.Length; i++)
		{
			// Same three rules as above, applied to ObjectsToDeActivate with disableAfter read by
			// the same index.
			if (disableAfter[i] == DisableAfter.AllEnemyKilled)
			{
				if (GameManager.EnemiesToKill == GameManager.EnemiesKilled)
				{
					ObjectsToDeActivate[i].SetActive(false);
				}	
			}
			else if (disableAfter[i] == DisableAfter.NoOfEnemyKilled)
			{
				if (GameManager.EnemiesKilled == NoOfEnemies)
				{
					ObjectsToDeActivate[i].SetActive(false);
				}	
			}
			else if (disableAfter[i] == DisableAfter.ThisEnemyKilled)
			{
				ObjectsToDeActivate[i].SetActive(false);
			}
		}
		//To Check For Condition
		if (WinTrigger)
		{
			GameManager.Level_Complete = true;
		}
		else if (LooseTrigger)
		{
			GameManager.LevelFailed_Cause = LooseCondition;
			GameManager.Level_Failed = true;
		}
		//To Check For Condition Ends
		if (ToDestroy)
		{
			Destroy(gameObject);
		}
	}
	
}
