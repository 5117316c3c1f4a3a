/*
 * Checks the level scripts one at a time: each test builds only the objects a script reads, runs
 * the stub engine for set spans and checks what was switched, moved, shown or counted. Engine.Run
 * rounds to whole 0.02 s frames, and most spans end just before or just after a script's wait.
 * GameManager keeps its state in statics that Engine.Reset leaves alone, so tests that read them
 * either build a GameManager through Level, whose Awake resets the count and flags, or set them
 * directly.
 */
using LHToolkit;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class Level_Tests : Scene_Test
{
	/// <summary>
	/// The level's GameManager and UIController, joined as the scene joins them.
	/// </summary>
	static UIController Level(System.Action<GameManager> set = null)
	{
		var gm = Make<GameManager>("GameManager", g =>
		{
			g.UI_Controller = Obj("UI").AddComponent<UIController>();
			g.UI_Controller.GM = g;
			g.UI_Controller.InGame = Obj("InGame");
			g.UI_Controller.Task_Text = Obj("Task").AddComponent<Text>();
			set?.Invoke(g);
		});
		return gm.UI_Controller;
	}

	[Fact]
	public void Story_Types_Each_Line_Then_Shows_The_Fade()
	{
		var ui = Level(g => g.Starting_Story = new[] { "Hi", "Go" });
		var story = Make<Start_Screen>("Story", s =>
		{
			s.UC = ui;
			s.txt = Obj("Text").AddComponent<Text>();
			s.FadeObj = Obj("Fade", false);
		});
		Engine.Run(0.5f);
		Assert.Equal("Hi", story.txt.text);
		Engine.Run(0.5f);
		Assert.Equal("Hi\nGo", story.txt.text);
		Assert.False(story.FadeObj.activeSelf);
		Engine.Run(0.8f);
		Assert.True(story.FadeObj.activeSelf);
	}

	static Fade Make_Fade(System.Action<Fade> set = null)
	{
		return Make<Fade>("Fade", f =>
		{
			f.FadeIn = Obj("FadeIn");
			f.FadeOut = Obj("FadeOut");
			f.ObjectsToActivate = new[] { Obj("Show") };
			// Show starts on and Hide off, the opposite of where the fade leaves them, so each
			// step of the fade can be told apart.
			f.ObjectsToDeActivate = new[] { Obj("Hide", false) };
			f.Ins = "Find the key";
			set?.Invoke(f);
		});
	}

	[Fact]
	public void Fade_Swaps_The_Objects_And_Shows_The_Task()
	{
		var ui = Level();
		var fade = Make_Fade();
		Engine.Run(0.1f);
		// Within 0.1 s the fade has turned both lists the other way round; they switch back when
		// the fade-in ends, between 2.1 and 4.1 s.
		Assert.False(fade.ObjectsToActivate[0].activeSelf);
		Assert.True(fade.ObjectsToDeActivate[0].activeSelf);
		Engine.Run(2);
		Assert.True(fade.FadeIn.activeSelf);
		Engine.Run(2);
		Assert.False(fade.FadeIn.activeSelf);
		Assert.True(fade.ObjectsToActivate[0].activeSelf);
		Assert.False(fade.ObjectsToDeActivate[0].activeSelf);
		Assert.True(fade.FadeOut.activeSelf);
		Assert.Equal("Find the key", ui.Task_Text.text);
		Engine.Run(2);
		Assert.False(fade.gameObject.activeSelf);
	}

	[Fact]
	public void Last_Scene_Comes_Before_Cruise_Scene_And_Cruise_Scene_Keeps_The_Task()
	{
		var ui = Level();
		// With both flags set, the assertions expect the last-scene path: nothing shows for almost
		// 5 s, then by 7.1 s the objects swap and the task is shown.
		var last = Make_Fade(f => f.IsLastScene = f.IsCruiseScene = true);
		Engine.Run(4.9f);
		Assert.False(last.FadeIn.activeSelf);
		Engine.Run(2.2f);
		Assert.True(last.ObjectsToActivate[0].activeSelf);
		Assert.Equal("Find the key", ui.Task_Text.text);
		// Reset empties the scene but not GameManager's statics; the new Level wakes a fresh
		// GameManager, which resets them.
		Engine.Reset();
		ui = Level();
		var cruise = Make_Fade(f => f.IsCruiseScene = true);
		Engine.Run(0.1f);
		Assert.True(cruise.FadeIn.activeSelf);
		Engine.Run(2);
		Assert.True(cruise.ObjectsToActivate[0].activeSelf);
		// With IsCruiseScene alone, the fade-in shows at once, the objects swap by 2.1 s and the
		// task text stays null.
		Assert.Null(ui.Task_Text.text);
	}

	[Fact]
	public void Locked_Door_Fades_Then_Opens_And_The_Trigger_Goes()
	{
		var fade = Make_Fade(f => f.IsCruiseScene = true);
		Level(g => g.Fade_Obj = fade);
		// The cruise fade runs its course first, and its object is off again before the player
		// reaches the lock, so the lock's effect on it can be seen.
		Engine.Run(4.1f);
		var show = Obj("Show", false);
		var hide = Obj("Hide");
		var trigger = Make<Open_Lock_Trigger>("Lock", t =>
		{
			t.ObjectsToActivate = new[] { show };
			t.ObjectsToDeactivate = new[] { hide };
			t.DoorObj = Obj("Door").AddComponent<LHContainer>();
		});
		trigger.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		// At x 5 the player's box is clear of the lock's; at 0 the two 1-wide boxes overlap, and
		// the stub physics sends OnTriggerEnter with the player's collider.
		var player = Obj("Player", true, 5);
		player.tag = "Player";
		player.AddComponent<BoxCollider>();
		Engine.Run(0.1f);
		Assert.False(fade.gameObject.activeSelf);
		player.transform.position = new Vector3(0, 0, 0);
		Engine.Run(0.1f);
		Assert.True(fade.gameObject.activeSelf);
		Assert.False(trigger.DoorObj.Opened);
		Engine.Run(2);
		Assert.True(show.activeSelf);
		Assert.False(hide.activeSelf);
		Assert.True(trigger.DoorObj.Opened);
		// The stub's == makes a component equal null once its object is destroyed, so this shows
		// the lock's object is gone.
		Assert.True(trigger == null);
	}

	[Fact]
	public void Kills_Are_Counted_And_A_Lose_Trigger_Ends_The_Game()
	{
		Level(g => g.Enemies_To_Kill = 2);
		var crate = Obj("Crate", false);
		var first = Make<OnEnemyDead>("Enemy 1", e =>
		{
			e.ObjectsToActivate = new[] { crate };
			e.enableAfter = new[] { OnEnemyDead.EnabelAfter.ThisEnemyKilled };
			e.ObjectsToDeActivate = new GameObject[0];
			e.ToDestroy = true;
			e.gameObject.AddComponent<SuppliesDiasable>();
		});
		var second = Make<OnEnemyDead>("Enemy 2", e =>
		{
			e.ObjectsToActivate = e.ObjectsToDeActivate = new GameObject[0];
			e.LooseTrigger = true;
			e.LooseCondition = "Spotted";
		});
		// Switching the first enemy's object off counts as its death: within 0.1 s the kill is
		// counted, the crate is shown and, with ToDestroy, the enemy is destroyed.
		first.gameObject.SetActive(false);
		Engine.Run(0.1f);
		Assert.Equal(1, GameManager.EnemiesKilled);
		Assert.True(crate.activeSelf);
		Assert.True(first == null);
		Assert.False(GameManager.GameOver);
		// Called directly, with no frame run, so the count, the failure and its cause are expected
		// at once.
		second.EnemyDead();
		Assert.Equal(2, GameManager.EnemiesKilled);
		Assert.True(GameManager.Level_Failed);
		Assert.Equal("Spotted", GameManager.LevelFailed_Cause);
		Assert.True(GameManager.GameOver);
	}

	[Fact]
	public void Enemy_Dead_Rules_Switch_On_Their_Counts_And_Win_Comes_Before_Lose()
	{
		Level(g => g.Enemies_To_Kill = 2);
		// Entries 0, 1 and 2 of on and off go with AllEnemyKilled, NoOfEnemyKilled and
		// ThisEnemyKilled.
		var on = new[] { Obj("All", false), Obj("Number", false), Obj("This", false) };
		var off = new[] { Obj("All"), Obj("Number"), Obj("This") };
		var dead = Make<OnEnemyDead>("Enemy", e =>
		{
			e.NoOfEnemies = 1;
			e.ObjectsToActivate = on;
			e.enableAfter = new[] { OnEnemyDead.EnabelAfter.AllEnemyKilled, OnEnemyDead.EnabelAfter.NoOfEnemyKilled, OnEnemyDead.EnabelAfter.ThisEnemyKilled };
			e.ObjectsToDeActivate = off;
			e.disableAfter = new[] { OnEnemyDead.DisableAfter.AllEnemyKilled, OnEnemyDead.DisableAfter.NoOfEnemyKilled, OnEnemyDead.DisableAfter.ThisEnemyKilled };
			e.WinTrigger = e.LooseTrigger = true;
		});
		// First kill, 1 of 2: All does not match, while Number (NoOfEnemies 1) and This do; with
		// both triggers set, only the win is expected.
		dead.EnemyDead();
		Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(on, g => g.activeSelf));
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(off, g => g.activeSelf));
		Assert.True(GameManager.Level_Complete);
		Assert.False(GameManager.Level_Failed);
		// Number's pair is put back, so the second kill shows which rules match at 2 of 2: All and
		// This switch, and Number no longer does.
		on[1].SetActive(false);
		off[1].SetActive(true);
		dead.EnemyDead();
		Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(on, g => g.activeSelf));
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(off, g => g.activeSelf));
	}

	[Fact]
	public void Tribes_Fail_The_Level_When_The_Player_Enters()
	{
		Level();
		Make<TribesTrigger>("Tribes").gameObject.AddComponent<BoxCollider>().isTrigger = true;
		var player = Obj("Player", true, 5);
		player.AddComponent<BoxCollider>();
		player.tag = "Player";
		// At x 5 nothing touches; moving the player to 0 fails the level through OnTriggerEnter.
		Engine.Run(0.1f);
		Assert.False(GameManager.Level_Failed);
		player.transform.position = new Vector3(0, 0, 0);
		Engine.Run(0.1f);
		Assert.True(GameManager.Level_Failed);
	}

	Suffocation_Timer Timer;
	FPSPlayer Player;

	void Build_Timer()
	{
		Player = Make<FPSPlayer>("Player");
		Level(g => g.Player = Player.gameObject);
		Timer = Make<Suffocation_Timer>("Timer", t =>
		{
			// A 20 s countdown; its text is set as soon as the timer is built, before any frame
			// runs.
			t.TimeRemaining = 20;
			t.Timer_Text = Obj("Text").AddComponent<Text>();
		});
	}

	[Fact]
	public void Suffocation_Counts_Down_Hurts_The_Player_And_Ends_At_Zero()
	{
		Build_Timer();
		Assert.Equal("00 : 20", Timer.Timer_Text.text);
		Engine.Run(5.5f);
		// At 5.5 s the display shows 15, whole seconds counted down from 20, and the player has
		// already taken 20 damage.
		Assert.Equal("00 : 15", Timer.Timer_Text.text);
		Assert.Equal(80, Player.hitPoints);
		Engine.Run(15);
		Assert.Equal("00 : 00", Timer.Timer_Text.text);
		Assert.True(Timer.gameObject.activeSelf);
		// The text reaches 00 : 00 by 20.5 s while the timer stays on; within the next second the
		// timer switches itself off and the in-game UI with it.
		Engine.Run(1);
		Assert.False(Timer.gameObject.activeSelf);
		Assert.False(GameManager.UC.InGame.activeSelf);
	}

	[Fact]
	public void Suffocation_Stops_Once_The_Game_Is_Over()
	{
		Build_Timer();
		Engine.Run(2.5f);
		// Setting Level_Complete makes GameOver true; the countdown stops at 18, its value at 2.5
		// s, and the hit points stay at 80.
		GameManager.Level_Complete = true;
		Engine.Run(5);
		Assert.Equal("00 : 18", Timer.Timer_Text.text);
		Assert.Equal(80, Player.hitPoints);
	}

	[Fact]
	public void Hide_And_Show_Swap_The_Player_By_Key()
	{
		var player = Obj("Player");
		var hide = Make<Player_Hide>("Hide", h =>
		{
			h._AI = Obj("Enemy").AddComponent<AI>();
			h.FPS_RWalker = player.AddComponent<FPSRigidBodyWalker>();
			h.Btn_Hide = Obj("Btn_Hide");
			h.Btn_Show = Obj("Btn_Show", false);
			h.Player_Objects = new[] { Obj("Arms") };
			h.Hide_Objects = new[] { Obj("Closet", false) };
			h.Inside_Offset = Obj("Inside", false, 3);
			h.Inside_Offset.AddComponent<Positions_Offset>().Player = player;
			h.Outside_Offset = Obj("Outside", false, 6);
			h.Outside_Offset.AddComponent<Positions_Offset>().Player = player;
		});
		// Press marks the key for the next frame only, so GetKeyDown is true in exactly one frame
		// of the run.
		ControlFreak2.CF2Input.Press(KeyCode.P);
		Engine.Run(0.1f);
		Assert.False(hide.Player_Objects[0].activeSelf);
		Assert.True(hide.Hide_Objects[0].activeSelf);
		Assert.False(hide.Btn_Hide.activeSelf);
		Assert.True(hide.Btn_Show.activeSelf);
		// The player ends at x 3, where the inside offset sits, because switching a
		// Positions_Offset on moves the player to it, as the offset test below shows.
		Assert.Equal(3, player.transform.position.x);
		Assert.True(hide.FPS_RWalker.crouched);
		Assert.Equal(0, hide._AI.attackRange);
		ControlFreak2.CF2Input.Press(KeyCode.O);
		Engine.Run(0.1f);
		Assert.True(hide.Player_Objects[0].activeSelf);
		Assert.False(hide.Hide_Objects[0].activeSelf);
		Assert.True(hide.Btn_Hide.activeSelf);
		Assert.Equal(6, player.transform.position.x);
		Assert.False(hide.FPS_RWalker.crouched);
		Assert.Equal(30, hide._AI.attackRange);
	}

	[Fact]
	public void Crouch_Button_Toggles_Crouching()
	{
		// is_Crouched is static and keeps its value from other tests, so it is set first.
		GameManager.is_Crouched = false;
		var crouch = Make<Crouch_Event>("Crouch");
		crouch.Crouch_Pressed();
		Assert.True(GameManager.is_Crouched);
		crouch.Crouch_Pressed();
		Assert.False(GameManager.is_Crouched);
	}

	[Fact]
	public void Weapon_Button_Toggles_Sword_And_Punch()
	{
		var button = Make<ChangeSprite>("Weapon", c =>
		{
			c.Sword = new Sprite();
			c.Punch = new Sprite();
			c.Img = c.gameObject.AddComponent<Image>();
		});
		button.Change_Btn();
		Assert.Same(button.Sword, button.Img.sprite);
		button.Change_Btn();
		Assert.Same(button.Punch, button.Img.sprite);
		button.Change_Btn();
		Assert.Same(button.Sword, button.Img.sprite);
	}

	[Fact]
	public void Stone_Breaks_What_It_Hits_And_Swaps_The_Objects()
	{
		var hit = Make<Stone_Hit>("Wall", s =>
		{
			s.Object_To_Activate = new[] { Obj("Hole", false) };
			s.Object_To_Deactivate = new[] { Obj("Bricks") };
		});
		hit.gameObject.AddComponent<BreakableObject>();
		hit.gameObject.AddComponent<BoxCollider>();
		var stone = Obj("Stone", true, 5);
		stone.tag = "Stone";
		stone.AddComponent<BoxCollider>();
		Engine.Run(0.1f);
		// At 0.5 apart the two 1-wide boxes overlap (0.5 × 2 < 1 + 1); neither is a trigger, so
		// the stub physics sends OnCollisionEnter with a Collision naming the stone.
		stone.transform.position = new Vector3(0.5f, 0, 0);
		Engine.Run(0.1f);
		Assert.True(hit.Object_To_Activate[0].activeSelf);
		Assert.False(hit.Object_To_Deactivate[0].activeSelf);
		Assert.True(hit == null);
	}

	[Fact]
	public void Tree_Falls_On_The_Fifth_Hit_And_Goes()
	{
		var tree = Make<TreeDamage>("Tree");
		tree.gameObject.AddComponent<MeshCollider>();
		tree.gameObject.AddComponent<CapsuleCollider>().enabled = false;
		Engine.Run(0.1f);
		for (int i = 0; i < 4; i++)
		{
			tree.ApplyCustomDamage();
		}
		Assert.Null(tree.GetComponent<Rigidbody>());
		tree.ApplyCustomDamage();
		Assert.NotNull(tree.GetComponent<Rigidbody>());
		Assert.False(tree.GetComponent<MeshCollider>().enabled);
		Assert.True(tree.GetComponent<CapsuleCollider>().enabled);
		Engine.Run(1.1f);
		// By 1.1 s the drag is 2, against the stub default of 0.05, and the tree is still there;
		// it is gone by 4.1 s.
		Assert.Equal(2, tree.GetComponent<Rigidbody>().angularDrag);
		Assert.True(tree != null);
		Engine.Run(3);
		Assert.True(tree == null);
	}

	[Fact]
	public void Pool_Hands_Out_Inactive_Copies()
	{
		var pool = Make<Pool>("Pool");
		var bullet = Obj("Bullet");
		pool.CreatePool(bullet, 2);
		var first = pool.GetObject();
		Assert.NotSame(bullet, first);
		Assert.True(first.activeSelf);
		var second = pool.GetObject();
		Assert.NotSame(first, second);
		Assert.True(second.activeSelf);
	}

	[Fact]
	public void Pool_Replaces_A_Destroyed_Copy_And_Gives_None_When_All_Are_On()
	{
		var pool = Make<Pool>("Pool");
		pool.CreatePool(Obj("Bullet"), 2);
		var first = pool.GetObject();
		var second = pool.GetObject();
		Assert.Null(pool.GetObject());
		Object.Destroy(first);
		// One 0.02 s frame is enough: destroyed objects are removed at the end of the frame, after
		// which first equals null and the pool makes a new copy.
		Engine.Run(0.02f);
		var fresh = pool.GetObject();
		Assert.True(fresh != null && fresh != first && fresh != second && fresh.activeSelf);
		Assert.Null(pool.GetObject());
	}

	[Fact]
	public void Timed_Objects_Switch_On_Their_Times()
	{
		var tween = Make<EasyTween>("Tween", null, false);
		var on_enable = Make<ActivateOnEnable>("OnEnable", a => a.EasyTweenStart = tween);
		var auto_off = Make<AutoDeactivate>("AutoDeactivate", a =>
		{
			a.Time = 1;
			a.ObjectToActivate = Obj("Next", false);
		});
		var auto = Make<AutoObject>("AutoObject", a =>
		{
			a.Time = 2;
			a.ObjectToActivate = new[] { Obj("On", false), null };
			a.ObjectToDeActivate = new[] { Obj("Off") };
			a.Deactivate_This = true;
		});
		var destroy = Make<Destroy_OnEnable>("Destroy");
		var items = new[] { Obj("Item"), Obj("Chosen", false) };
		Make<ObjectActivater>("Activater", a =>
		{
			a.Items = items;
			a.ObjectToActivate = items[1];
		});
		// Checked before any Engine.Run: ObjectActivater has already switched the items.
		Assert.False(items[0].activeSelf);
		Assert.True(items[1].activeSelf);
		// After one frame ActivateOnEnable has opened the tween, and opening an EasyTween switches
		// its object on.
		Engine.Run(0.02f);
		Assert.True(tween.gameObject.activeSelf);
		// At 1.02 s AutoDeactivate (Time 1) has shown its next object and switched itself off,
		// while AutoObject (Time 2) is still on.
		Engine.Run(1);
		Assert.True(auto_off.ObjectToActivate.activeSelf);
		Assert.False(auto_off.gameObject.activeSelf);
		Assert.True(auto.gameObject.activeSelf);
		// At 2.02 s AutoObject has swapped its lists and, with Deactivate_This, switched itself
		// off; Destroy_OnEnable is gone by 3.02 s.
		Engine.Run(1);
		Assert.True(auto.ObjectToActivate[0].activeSelf);
		Assert.False(auto.ObjectToDeActivate[0].activeSelf);
		Assert.False(auto.gameObject.activeSelf);
		Assert.True(destroy != null);
		Engine.Run(1);
		Assert.True(destroy == null);
	}

	[Fact]
	public void Offsets_Move_The_Player_And_Get_Position_Moves_Looking()
	{
		var player = Obj("Player");
		var offset = Make<Positions_Offset>("Offset", p => p.Player = player, false);
		offset.transform.position = new Vector3(5, 0, 0);
		// SetActive outside Build wakes the component at once, so the move and the switch-off are
		// checked with no frame run.
		offset.gameObject.SetActive(true);
		Assert.Equal(5, player.transform.position.x);
		Assert.False(offset.gameObject.activeSelf);
		var get = Make<Get_Position>("Get", g => g.Looking = Obj("Looking"));
		get.transform.position = new Vector3(7, 0, 0);
		get.gameObject.SetActive(false);
		Assert.Equal(7, get.Looking.transform.position.x);
	}

	[Fact]
	public void Camera_Turns_About_X_By_The_Vertical_Axis()
	{
		var camera = Make<Camera_Rotate>("Camera", c => c.transform.position = new Vector3(0, 3, 4));
		CrossPlatformInputManager.SetAxis("Vertical", 2);
		// Five frames at an axis of 2 give 10 degrees, so the camera turns by the axis value once
		// per frame, and y stays 0.
		Engine.Run(0.1f);
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		Assert.Equal(10, camera.transform.eulerAngles.x);
		Assert.Equal(0, camera.transform.eulerAngles.y);
	}

	[Fact]
	public void Fps_Display_Shows_The_Smoothed_Frame_Rate()
	{
		var display = Make<FPSDisplay>("FPS", f => f.DisplayText = f.gameObject.AddComponent<Text>());
		Engine.Run(3);
		// Every stub frame lasts 0.02 s, so the rate settles at 50 a second.
		Assert.StartsWith("FPS is : 50", display.DisplayText.text);
	}
}
