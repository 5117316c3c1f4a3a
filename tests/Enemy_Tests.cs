/*
 * Checks the enemy's patrol, sight, chase, attack and knife. Each test builds the components a
 * level gives the enemy, runs the stub engine for set spans, then reads its state, speed, position
 * and animator values. Distances along x decide every contact: the 10-wide sight box and the
 * player's 1-wide box overlap only while their centres are under 5.5 apart.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class Enemy_Tests : Scene_Test
{
	AI_Transitions Enemy;
	NavMeshAgent Agent;
	Animator Anim;
	GameObject Player;

	/// <summary>
	/// An enemy at 0 patrolling toward -4, with a sight box 10 wide, and a player at player_x.
	/// </summary>
	void Build(float player_x)
	{
		Engine.Build(() =>
		{
			var enemy = Obj("Enemy");
			Agent = enemy.AddComponent<NavMeshAgent>();
			Agent.stoppingDistance = 1;
			Anim = enemy.AddComponent<Animator>();
			var sight = enemy.AddComponent<BoxCollider>();
			sight.isTrigger = true;
			sight.size = new Vector3(10, 2, 10);
			Enemy = enemy.AddComponent<AI_Transitions>();
			Enemy.states = AI_Transitions.States.Patrol;
			Enemy.AI_CC = enemy.AddComponent<AICharacterControl>();
			Enemy.AI_V = enemy.AddComponent<AI_Vision>();
			Enemy.Initial_target = Obj("Initial").transform;
			Enemy.Final_target = Obj("Final", true, -4).transform;
			Player = Obj("Player", true, player_x);
			Player.tag = "Player";
			Player.AddComponent<BoxCollider>();
		});
	}

	[Fact]
	public void Patrol_Goes_To_Final_Waits_Five_Seconds_And_Returns()
	{
		Build(50);
		Engine.Run(3);
		Near(0.5f, Agent.speed);
		// At speed 0.5 the enemy is at -1.5 after 3 s and near -3 at 6 s, where the stopping
		// distance of 1 holds it short of -4; at 12 s it has come back 0.5 to -2.5, which fits a
		// wait that ends at 11 s.
		Near(-1.5f, Enemy.transform.position.x);
		Engine.Run(7);
		Near(-3, Enemy.transform.position.x);
		Engine.Run(2);
		Near(-2.5f, Enemy.transform.position.x);
		Assert.Same(Enemy.Initial_target, Enemy.AI_CC.target);
	}

	[Fact]
	public void Sight_Needs_A_Clear_Line_And_Leaving_Clears_It()
	{
		Build(50);
		var vision = Enemy.AI_V;
		// The wall sits between the enemy at 0 and the player at 3, who is inside the sight box;
		// the test expects the player to be noticed but not detected until the wall is switched
		// off.
		var wall = Obj("Wall", true, 1.5f);
		wall.AddComponent<BoxCollider>();
		Player.transform.position = new Vector3(3, 0, 0);
		Engine.Run(0.1f);
		Assert.Same(Player, vision._Player);
		Assert.False(vision.Enemy_Detected);
		wall.SetActive(false);
		Engine.Run(0.1f);
		Assert.True(vision.Enemy_Detected);
		Player.transform.position = new Vector3(50, 0, 0);
		Engine.Run(0.1f);
		// Leaving the box makes the stub physics send OnTriggerExit, which is expected to clear
		// both fields.
		Assert.Null(vision._Player);
		Assert.False(vision.Enemy_Detected);
	}

	[Fact]
	public void Alert_Then_Chase_And_Attack_Until_The_Player_Leaves()
	{
		Build(3);
		Engine.Run(0.1f);
		Assert.Equal(AI_Transitions.States.Chase, Enemy.states);
		Assert.Equal(0, Agent.speed);
		Assert.True(Anim.GetBool("Oye"));
		// A heading of 90 degrees faces +x, where the player stands.
		Near(90, Enemy.transform.eulerAngles.y);
		Engine.Run(1);
		Assert.Equal(1, Agent.speed);
		Assert.Equal(1, Anim.GetFloat("PlayerDetected"));
		Assert.Same(Player.transform, Enemy.AI_CC.target);
		Assert.False(Anim.GetBool("Attack"));
		Engine.Run(2.5f);
		Assert.True(Anim.GetBool("Attack"));
		Player.transform.position = new Vector3(50, 0, 0);
		Engine.Run(0.1f);
		Assert.Equal(AI_Transitions.States.Patrol, Enemy.states);
		Assert.Equal(0, Anim.GetFloat("PlayerDetected"));
		Assert.Same(Enemy.Final_target, Enemy.AI_CC.target);
		Player.transform.position = new Vector3(3, 0, 0);
		Engine.Run(0.5f);
		Player.transform.position = new Vector3(50, 0, 0);
		Engine.Run(1);
		Assert.Equal(0, Anim.GetFloat("PlayerDetected"));
	}

	[Fact]
	public void Knife_Hurts_The_Player_Only_While_Its_Collider_Is_On()
	{
		var knife = Make<AI_Give_Damage>("Knife", k => k.Damage_Value = 20);
		knife.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		knife.GetComponent<BoxCollider>().enabled = false;
		var weapon = Make<AI_Weapon>("Enemy", w => w.CurrentWeapon = knife.gameObject);
		var player = Make<FPSPlayer>("Player");
		player.gameObject.AddComponent<BoxCollider>();
		Engine.Run(0.1f);
		Assert.Equal(100, player.hitPoints);
		weapon.gameObject.SendMessage("Knife_Anim_Start");
		Engine.Run(0.1f);
		Assert.Equal(80, player.hitPoints);
		weapon.gameObject.SendMessage("Knife_Anim_End");
		Engine.Run(0.1f);
		Assert.False(knife.GetComponent<BoxCollider>().enabled);
		// Turning the collider off and on makes the stub physics treat the pair as new, so a
		// second OnTriggerEnter takes the hit points from 80 to 60.
		weapon.gameObject.SendMessage("Knife_Anim_Start");
		Engine.Run(0.1f);
		Assert.Equal(60, player.hitPoints);
	}
}
