/*
 * Runs a countdown shown as minutes and seconds, and deals periodic damage to the player until
 * GameManager.GameOver is set. Both coroutines start on enable and restart themselves after each
 * step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Suffocation_Timer : MonoBehaviour
{
	public Text Timer_Text;
	public int TimeRemaining;
	int Damage_Time;
	
	void OnEnable()
	{
		// Integer division: ten damage ticks over the full time, e.g. TimeRemaining 125 gives a
		// 12-second interval.
		Damage_Time = TimeRemaining / 10;
		StartCoroutine("Timer_");
		StartCoroutine("Give_Damage");
	}
	
	void Update()
	{
	}
	
	IEnumerator Timer_()
	{
		// Shows mm : ss with two digits each; e.g. 125 gives "02 : 05".
		Timer_Text.text = (TimeRemaining/60).ToString("00") + " : " + (TimeRemaining%60).ToString("00");
		yield return new WaitForSeconds(1f);
		// At zero this object and the in-game UI are deactivated, which also stops this object's
		// coroutines.
		if (TimeRemaining <= 0)
		{
			gameObject.SetActive(false);
			GameManager.UC.InGame.SetActive(false);
		}
		else
		{
			TimeRemaining--;
		}
		if (!GameManager.GameOver)
		{
			StartCoroutine("Timer_");
		}
		
		yield break;
	}
	
	IEnumerator Give_Damage()
	{
		yield return new WaitForSeconds(Damage_Time);
		// Deals 10 damage through the FPSPlayer component on GameManager._Player.
		GameManager._Player.GetComponent<FPSPlayer>().ApplyDamage(10f);
		if (!GameManager.GameOver)
		{
			StartCoroutine("Give_Damage");
		}
	}
}
