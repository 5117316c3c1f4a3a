/*
 * Moves an enemy between Idle, Patrol and Chase by setting the AICharacterControl target to a
 * waypoint or to the player that AI_Vision has spotted. FixedUpdate polls AI_Vision every physics
 * step. A new detection turns the enemy toward the player and, after a one-second halt in
 * Wait_For_Oye, starts the chase. Lost detection returns it to patrol. On patrol, arriving at a
 * waypoint runs Set_Target, which swaps waypoints after five seconds.
 */
using UnityEngine;
using System.Collections;

public class AI_Transitions : MonoBehaviour {
	public enum States
	{
		Idle, Patrol, Chase
	}
	public States states;
	public Transform Initial_target;
	public Transform Final_target;
	private Transform Current_Target;
	private UnityEngine.NavMeshAgent Agent;
	private Animator Enemy_Anim;
	public UnityStandardAssets.Characters.ThirdPerson.AICharacterControl AI_CC;
	public AI_Vision AI_V;
	private bool Walking;

	// Use this for initialization
	void Start () {
		Enemy_Anim = GetComponent<Animator> ();
		Agent = GetComponent<UnityEngine.NavMeshAgent> ();
		StartCoroutine ("Initial_Wait");
		Update_Target ();
	}

	void Update_Target()
	{
		if (states == States.Idle) 
		{
			Current_Target = null;
		}
		else if (states == States.Patrol)
		{
			Current_Target = Final_target;
			Agent.speed = 0.5f;
		}
		else if (states == States.Chase)
		{
			Current_Target = AI_V._Player.transform;
			Agent.speed = 1.0f;
		}

		AI_CC.target = Current_Target;
	}

	void FixedUpdate () 
	{
		// Walking makes this arrival check start Set_Target once per arrival; it is cleared here
		// and set again by Initial_Wait one second after the next target is assigned.
		if (AI_CC.target != null && Walking == true && Agent.remainingDistance <= Agent.stoppingDistance) 
		{
			StartCoroutine ("Set_Target");
			Walking = false;
		}

		if (AI_V.Enemy_Detected == true && states != States.Chase) 
		{
			transform.LookAt (new Vector3(AI_V._Player.transform.position.x, transform.position.y, AI_V._Player.transform.position.z));
			states = States.Chase;
			StartCoroutine ("Wait_For_Oye");
		}

		if (states == States.Chase) 
		{
			if (Agent.remainingDistance < Agent.stoppingDistance) 
			{
				Enemy_Anim.SetBool ("Attack", true);
			}
			else 
			{
				Enemy_Anim.SetBool ("Attack", false);
			}
		}

		// Also moves a starting Idle state into Patrol on the first step without detection.
		if (AI_V.Enemy_Detected == false && states != States.Patrol) 
		{
			Enemy_Anim.SetFloat ("PlayerDetected", 0.0f);
			states = States.Patrol;
			Update_Target ();
		}
	}

	IEnumerator Wait_For_Oye()
	{
		Agent.speed = 0;
		Enemy_Anim.SetTrigger ("Oye");
		yield return new WaitForSeconds (1.0f);
		if (AI_V.Enemy_Detected == false)
		{
			yield break;
		}
		Agent.speed = 1.0f;
		Enemy_Anim.SetFloat ("PlayerDetected", 1.0f);
		Update_Target ();
	}

	public void Enemy_LookAt()
	{
		transform.LookAt (new Vector3(AI_V._Player.transform.position.x, transform.position.y, AI_V._Player.transform.position.z));
	}
	IEnumerator Initial_Wait()
	{
		yield return new WaitForSeconds (1);
		Walking = true;
	}

	public IEnumerator Set_Target()
	{
		yield return new WaitForSeconds (5);
		// A target matching neither waypoint is kept as is.
		if (Current_Target == Initial_target) 
		{
			Current_Target = Final_target;
		}
		else if (Current_Target == Final_target) 
		{
			Current_Target = Initial_target;
		}
		AI_CC.target = Current_Target;
		StartCoroutine ("Initial_Wait");
	}
}
