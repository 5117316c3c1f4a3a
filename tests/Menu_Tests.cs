/*
 * Exercises the menu flow end to end: splash and loading screens, the home panel buttons, the
 * level loader, the link buttons and the level-select pages. Each test builds its objects through
 * the base helpers, so fields are set before the components wake. It then advances the simulated
 * clock with Engine.Run and checks panel activity at chosen times. Scene loads are observed
 * through the sceneLoaded hook, and link opens through console output.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Menu_Tests : Scene_Test
{
	/// <summary>
	/// Build index of the last scene loaded; -1 means no load has happened yet.
	/// </summary>
	int Loaded = -1;
	HomeButtonControllers Home;

	public Menu_Tests()
	{
		// The base constructor has already reset the engine when this handler is added.
		SceneManager.sceneLoaded += (scene, mode) => Loaded = scene.buildIndex;
	}

	/// <summary>
	/// Only Fade, Progress and Bar start active; MainMenuItems is empty, so the menu animation has
	/// no items to open.
	/// </summary>
	void Build_Home()
	{
		Home = Make<HomeButtonControllers>("Home", h =>
		{
			h.GameLoadingPanel = Obj("Loading", false);
			h.MainMenuPanel = Obj("MainMenu", false);
			h.MainMenuPanel.AddComponent<MainMenuAnim>().MainMenuItems = new GameObject[0];
			h.LevelSelectPanel = Obj("LevelSelect", false);
			h.FadeObject = Obj("Fade");
			h.FadeObject.AddComponent<EasyTween>();
			h.LevelLoadPanel = Obj("LevelLoad", false);
			h.AsyncProgress = Obj("Progress").AddComponent<Text>();
			h.LoadImage = Obj("Bar").AddComponent<Image>();
		});
	}

	[Fact]
	public void Splash_Fades_Then_Opens_The_Menu_Scene()
	{
		var timer = Obj("ChartboostTimer");
		var fade = Make<EasyTween>("Fade", null, false);
		Make<SplashController>("Splash", s =>
		{
			s.isSplash = true;
			s.FadeObject = fade.gameObject;
		});
		// The fade must still be off at 9.9 s and on at 10.1 s, which brackets its start near ten
		// seconds.
		Engine.Run(9.9f);
		Assert.False(fade.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(fade.gameObject.activeSelf);
		Engine.Run(2);
		// Unity's overloaded equality makes a destroyed object compare equal to null, so this
		// checks that the timer object was destroyed.
		Assert.True(timer == null);
		Assert.Equal("MainMenu", GameManager.MenuScreen);
		Assert.Equal(9, Loaded);
	}

	[Fact]
	public void Loading_Screen_Swaps_To_The_Main_Menu_And_Opens_Its_Items()
	{
		var fade = Make<EasyTween>("Fade", null, false);
		var delayed = Make<AnimDelay>("Delayed", a => a.delay = 0.5f);
		delayed.gameObject.AddComponent<EasyTween>();
		var plain = Make<EasyTween>("Plain", null, false);
		var menu = Make<MainMenuAnim>("MainMenu", m => m.MainMenuItems = new[] { delayed.gameObject, plain.gameObject }, false);
		var loading = Make<SplashController>("Loading", s =>
		{
			s.PreviousPanel = s.gameObject;
			s.CurrentPanel = menu.gameObject;
			s.FadeObject = fade.gameObject;
		});
		// The fade is on at 10.1 s; one second later the loading panel has given way to the menu.
		Engine.Run(10.1f);
		Assert.True(fade.gameObject.activeSelf);
		Engine.Run(1);
		Assert.False(fade.gameObject.activeSelf);
		Assert.False(loading.gameObject.activeSelf);
		Assert.True(menu.gameObject.activeSelf);
		Assert.True(plain.gameObject.activeSelf);
		// The delayed item waits its 0.5 s delay before it opens, while the plain item is already
		// active.
		Assert.False(delayed.GetComponent<EasyTween>().IsObjectOpened());
		Engine.Run(0.5f);
		Assert.True(delayed.GetComponent<EasyTween>().IsObjectOpened());
	}

	[Fact]
	public void Menu_Opens_The_Named_Panel_Then_Play_And_Back_Swap_Panels()
	{
		GameManager.MenuScreen = "LevelSelect";
		Build_Home();
		Assert.True(Home.LevelSelectPanel.activeSelf);
		Assert.False(Home.GameLoadingPanel.activeSelf);
		Assert.False(Home.FadeObject.activeSelf);
		// Reading MenuScreen on build clears it, so a later build falls back to the default panel.
		Assert.Equal("", GameManager.MenuScreen);
		var item = Make<AnimDelay>("Item");
		// The item starts opened, so BtnPlay can close it at once.
		item.gameObject.AddComponent<EasyTween>().OpenCloseObjectAnimation();
		Home.MainMenuPanel.GetComponent<MainMenuAnim>().MainMenuItems = new[] { item.gameObject };
		Home.LevelSelectPanel.SetActive(false);
		Home.MainMenuPanel.SetActive(true);
		Home.BtnPlay();
		Assert.False(item.gameObject.activeSelf);
		// At 1.1 s the fade is on; by 2.1 s the panels have swapped and the fade is off again.
		Engine.Run(1.1f);
		Assert.True(Home.FadeObject.activeSelf);
		Engine.Run(1);
		Assert.False(Home.MainMenuPanel.activeSelf);
		Assert.True(Home.LevelSelectPanel.activeSelf);
		Assert.False(Home.FadeObject.activeSelf);
		Home.BtnBack();
		Engine.Run(1.1f);
		Assert.True(Home.GameLoadingPanel.activeSelf);
		Assert.False(Home.LevelSelectPanel.activeSelf);
	}

	[Fact]
	public void Level_Loader_Shows_The_Progress_Then_Loads_The_Level()
	{
		Build_Home();
		Home.LevelLoader(3);
		Assert.False(Home.LevelSelectPanel.activeSelf);
		Assert.True(Home.LevelLoadPanel.activeSelf);
		// At 0.18 s the bar shows half progress and no scene has loaded; by 0.34 s scene 3 has
		// loaded.
		Engine.Run(0.18f);
		Assert.Equal("50%", Home.AsyncProgress.text);
		Assert.Equal(0.5f, Home.LoadImage.fillAmount);
		Assert.Equal(-1, Loaded);
		Engine.Run(0.16f);
		Assert.Equal(3, Loaded);
	}

	[Fact]
	public void Links_Open_Their_Addresses()
	{
		var console = new StringWriter();
		var stdout = System.Console.Out;
		System.Console.SetOut(console);
		Build_Home();
		Home.Rateus();
		Home.Moregames();
		Home.Policy_Btn();
		Make<Privacy_Policy>("Policy").Policy_Btn();
		System.Console.SetOut(stdout);
		Assert.Equal(new[] {
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.sample.game",
			"OpenURL: https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en",
			"OpenURL: http://studio.example/privacy.html",
			"OpenURL: http://studio.example/privacy.html" }, console.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
	}

	GameObject[] Level_Buttons()
	{
		// Three buttons named "Level 1" to "Level 3", all starting non-interactable.
		var buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = Obj("Level " + (i + 1));
			buttons[i].AddComponent<Button>().interactable = false;
		}
		return buttons;
	}

	[Fact]
	public void Level_Select_Unlocks_Saved_Levels_And_Pages_Swap()
	{
		// With two levels saved, the second button is interactable and shown, the third stays
		// locked, and the first is hidden.
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		var levels = Level_Buttons();
		Make<LevelChecker>("Checker", c => c.Levels = levels);
		Assert.True(levels[1].GetComponent<Button>().interactable);
		Assert.False(levels[2].GetComponent<Button>().interactable);
		Assert.False(levels[0].activeSelf);
		Assert.True(levels[1].activeSelf);
		var first = Make<Level_s>("Page 1");
		var second = Make<Level_s>("Page 2", p => p.Previous = first.gameObject, false);
		first.Next_Levels = second.gameObject;
		first.Btn_Next();
		Assert.True(second.gameObject.activeSelf);
		Assert.False(first.gameObject.activeSelf);
		second.Btn_Previous();
		Assert.True(first.gameObject.activeSelf);
		Assert.False(second.gameObject.activeSelf);
	}

	[Fact]
	public void Level_Select_Unlocks_Only_The_First_Level_By_Default()
	{
		// No saved count is set here, so only the first level is unlocked and shown.
		var levels = Level_Buttons();
		Make<LevelChecker>("Checker", c => c.Levels = levels);
		Assert.True(levels[0].GetComponent<Button>().interactable);
		Assert.False(levels[1].GetComponent<Button>().interactable);
		Assert.True(levels[0].activeSelf);
		Assert.False(levels[1].activeSelf);
	}
}
