// The host: it plays Unity's part. It builds each scene from the game's own classes with their fields set
// as the scene would set them, runs the stand-in loop, presses what a player would press, sends the
// knife's animation events as the animator would, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// Builds each scene as it loads, plays it in 0.1 s passes and prints each watched value when it
/// changes, until about 50.5 simulated seconds.
/// </summary>
static class Program
{
	/// <summary>
	/// A label and a reader for each value printed in the current scene; a reader that returns null
	/// or an empty string prints nothing.
	/// </summary>
	static List<(string Label, Func<object> Read)> Watches = new List<(string, Func<object>)>();
	/// <summary>
	/// Holds the last value printed for each label, so a value is printed only when it differs from
	/// the one before.
	/// </summary>
	static Dictionary<string, string> Shown = new Dictionary<string, string>();
	/// <summary>
	/// The player's input for the current scene, run after each 0.1 s pass; the splash has none.
	/// </summary>
	static Action Host;

	static void Main()
	{
		// The stub raises sceneLoaded inside Engine.Build, so the objects a builder makes get
		// Awake and OnEnable only after the whole scene is set up, as in Unity.
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine("[{0:0.0}s] Scene {1} loaded", Time.time, scene.buildIndex);
			// The old scene's objects are already gone, so their readers are dropped; clearing
			// Shown lets the new scene print values even where they match the old ones.
			Watches.Clear();
			Shown.Clear();
			// Build index 0 is the splash and 9 the menu; every other index gets the same level.
			if (scene.buildIndex == 0) Splash(); else if (scene.buildIndex == 9) Menu(); else Level();
		};
		// The stub's LoadScene marks the load as complete, so scene 0 is built at the end of the
		// first frame.
		SceneManager.LoadScene(0);
		// Each pass plays 0.1 s, which is five 0.02 s frames; values are read only between passes,
		// so a value that changes and changes back within one pass is never printed.
		while (Time.time < 50.5f)
		{
			Engine.Run(0.1f);
			foreach (var (label, read) in Watches)
			{
				string value = read()?.ToString();
				if (!string.IsNullOrEmpty(value) && (!Shown.TryGetValue(label, out var last) || last != value))
				{
					Shown[label] = value;
					Console.WriteLine("[{0:0.0}s] {1}: {2}", Time.time, label, value);
				}
			}
			// Input comes after the values are read, so whatever it causes shows at the next pass.
			Host?.Invoke();
		}
	}

	/// <summary>
	/// The active flag is set before the component is added, so a component on an inactive object
	/// is not woken; inside Build neither step wakes anything, and Build's last pass wakes only
	/// objects that are active.
	/// </summary>
	static T Add<T>(string name, bool active = true) where T : Component
	{
		var g = new GameObject(name);
		g.SetActive(active);
		return g.AddComponent<T>();
	}

	static void Splash()
	{
		var fade = Add<EasyTween>("Fade", false);
		new GameObject("ChartboostTimer");
		var splash = Add<SplashController>("Splash");
		splash.isSplash = true;
		splash.FadeObject = fade.gameObject;
		Watch("Fade", () => fade.gameObject.activeSelf);
		Host = null;
	}

	static void Menu()
	{
		var fade = Add<EasyTween>("Fade", false).gameObject;
		// AnimDelay looks up the EasyTween on its own object, so the button's tween must sit on
		// the same object.
		var play = Add<AnimDelay>("Play button");
		play.delay = 0.5f;
		var play_tween = play.gameObject.AddComponent<EasyTween>();
		var main = Add<MainMenuAnim>("Main menu", false);
		main.MainMenuItems = new[] { play.gameObject, Add<EasyTween>("Title", false).gameObject };
		var loading = Add<SplashController>("Loading screen", false);
		loading.PreviousPanel = loading.gameObject;
		loading.CurrentPanel = main.gameObject;
		loading.FadeObject = fade;
		var levels = Add<LevelChecker>("Level select", false);
		levels.Levels = new[] { Add<Button>("Level 1"), Add<Button>("Level 2") }.Select(b => b.gameObject).ToArray();
		var home = Add<HomeButtonControllers>("Home");
		home.GameLoadingPanel = loading.gameObject;
		home.MainMenuPanel = main.gameObject;
		home.LevelSelectPanel = levels.gameObject;
		home.FadeObject = fade;
		home.LevelLoadPanel = Add<Text>("Level loading", false).gameObject;
		home.AsyncProgress = Add<Text>("Progress");
		home.LoadImage = Add<Image>("Progress bar");
		var panels = new[] { home.GameLoadingPanel, home.MainMenuPanel, home.LevelSelectPanel, home.LevelLoadPanel };
		// With no panel active the list is an empty string, which is not printed.
		Watch("Panel", () => string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name)));
		Watch("Loading", () => home.AsyncProgress.text);
		// Play is pressed at every pass while the main menu is up and the button's tween is open,
		// and Level 1 is pressed at every pass while level select is up.
		Host = () =>
		{
			if (main.gameObject.activeSelf && play_tween.IsObjectOpened())
			{
				Console.WriteLine("[{0:0.0}s] Press Play", Time.time);
				home.BtnPlay();
			}
			if (levels.gameObject.activeSelf)
			{
				Console.WriteLine("[{0:0.0}s] Press Level 1", Time.time);
				home.LevelLoader(1);
			}
		};
	}

	static void Level()
	{
		var ui = Add<UIController>("UI");
		ui.InGame = new GameObject("In-game UI");
		ui.Task_Text = Add<Text>("Task");
		var player = Add<FPSPlayer>("Player");
		player.gameObject.tag = "Player";
		player.gameObject.AddComponent<BoxCollider>();
		// At x 9 the player's 1-wide box is clear of the enemy's 10-wide sight box, which overlaps
		// it only while the centres are under 5.5 apart.
		player.transform.position = new Vector3(9, 0, 0);
		var fade = Add<Fade>("Fade", false);
		fade.FadeIn = new GameObject("Fade in");
		fade.FadeOut = new GameObject("Fade out");
		fade.ObjectsToActivate = fade.ObjectsToDeActivate = new GameObject[0];
		fade.Ins = "Get past the guard";
		// GameManager.Awake copies these fields into its statics; it runs after this builder
		// returns, so every field is already set by then.
		var gm = Add<GameManager>("GameManager");
		gm.Starting_Story = new[] { "The tribe has taken you.", "Find a way out." };
		gm.UI_Controller = ui;
		ui.GM = gm;
		gm.Player = player.gameObject;
		gm.Fade_Obj = fade;
		var story = Add<Start_Screen>("Story");
		story.UC = ui;
		story.txt = Add<Text>("Story text");
		story.FadeObj = fade.gameObject;

		var enemy = new GameObject("Enemy");
		var agent = enemy.AddComponent<NavMeshAgent>();
		agent.stoppingDistance = 1;
		var anim = enemy.AddComponent<Animator>();
		var sight = enemy.AddComponent<BoxCollider>();
		sight.isTrigger = true;
		sight.size = new Vector3(10, 2, 10);
		var ai = enemy.AddComponent<AI_Transitions>();
		ai.states = AI_Transitions.States.Patrol;
		ai.AI_CC = enemy.AddComponent<AICharacterControl>();
		ai.AI_V = enemy.AddComponent<AI_Vision>();
		ai.Initial_target = new GameObject("Post A").transform;
		ai.Final_target = new GameObject("Post B").transform;
		ai.Final_target.position = new Vector3(-4, 0, 0);
		var knife = Add<AI_Give_Damage>("Knife");
		knife.Damage_Value = 10;
		var blade = knife.gameObject.AddComponent<BoxCollider>();
		blade.isTrigger = true;
		blade.enabled = false;
		// The knife's 3-wide box reaches the player's 1-wide box while they are under 2 apart; the
		// collider starts disabled, and the stub physics leaves disabled colliders out.
		blade.size = new Vector3(3, 2, 3);
		enemy.AddComponent<AI_Weapon>().CurrentWeapon = knife.gameObject;
		var timer = Add<Suffocation_Timer>("Suffocation timer");
		timer.TimeRemaining = 60;
		timer.Timer_Text = Add<Text>("Timer text");

		string whole = string.Join("\n", gm.Starting_Story);
		// While the story is being typed, only finished lines are printed: the text "The tribe has
		// taken you.\nFin" gives "The tribe has taken you.", and text with no newline yet gives an
		// empty string, which is not printed.
		Watch("Story", () => story.txt.text == whole ? whole : story.txt.text?.Substring(0, Math.Max(0, story.txt.text.LastIndexOf('\n'))));
		Watch("Task", () => ui.Task_Text.text);
		Watch("Enemy", () => $"{ai.states}, speed {agent.speed}, at x {enemy.transform.position.x:0}, attacking {anim.GetBool("Attack")}");
		Watch("Player hit points", () => player.hitPoints);
		Watch("Timer", () => timer.Timer_Text.text);
		// Counts host passes, one for each 0.1 s.
		int step = 0;
		Host = () =>
		{
			// The knife is an object of its own with no parent, so each pass moves it to the
			// enemy.
			knife.transform.position = enemy.transform.position;
			// Once a task is shown, the player walks toward the enemy at 0.1 a pass, which is 1
			// unit a second, until x is no longer above 3; from 9 that takes about 6 s.
			if (ui.Task_Text.text != null && player.transform.position.x > 3)
			{
				player.transform.position = player.transform.position + new Vector3(-0.1f, 0, 0);
			}
			// The counter goes up before both tests. Every tenth pass, once a second, the start
			// event is sent if Attack is set, and the end event goes out one pass later in any
			// case, so each swing lasts one pass.
			if (++step % 10 == 0 && anim.GetBool("Attack"))
			{
				enemy.SendMessage("Knife_Anim_Start");
			}
			else if (step % 10 == 1)
			{
				enemy.SendMessage("Knife_Anim_End");
			}
		};
	}

	static void Watch(string label, Func<object> read)
	{
		Watches.Add((label, read));
	}
}
