// Each test plays one thing the player does through the start (example/Host.cs), with its build
// order and scenes, and checks what the game did.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Tests share the static Engine, the console and the game's singletons, which is why the assembly
/// attribute runs them one at a time; each test sets any selection or timer value it depends on
/// itself.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// Collects everything printed, from Debug.Log, OpenURL, the ad stubs and each "Scene:" line,
	/// so checks can search the text.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one: output is
	/// redirected before Boot so that Boot's "Scene: MainMenu" line is captured, and the analytics
	/// list is emptied so screen checks see only this test's screens.
	/// </summary>
	public PlayTests ()
	{
		Console.SetOut (output);
		GoogleAnalytics.Screens.Clear ();
		Host.Boot ();
	}

	static void Play (params string[] lines) => Array.ForEach (lines, Host.Run);

	/// <summary>
	/// LoadLevel only records the request: the first frame loads the scene at its end and runs
	/// Fill, and the second calls Start on the new scripts.
	/// </summary>
	static void Open (string scene)
	{
		Application.LoadLevel (scene);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>
	/// Find and GetComponent both create what is missing, so this never returns null; a name the
	/// scene never touched yields an object with default values.
	/// </summary>
	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	/// <summary>
	/// Throws when loadedLevel is -1, a scene name missing from the build order.
	/// </summary>
	static string Scene => Engine.BuildOrder [Application.loadedLevel];

	/// <summary>
	/// Compares to two decimal places, so 0.616559 accepts any x that rounds to 0.62.
	/// </summary>
	static void At (string name, float x, float y)
	{
		var position = GameObject.Find (name).transform.position;
		Assert.Equal (x, position.x, 2);
		Assert.Equal (y, position.y, 2);
	}

	/// <summary>
	/// Reads Engine.Objects directly, so an object the game never made throws instead of being
	/// created as Get would do.
	/// </summary>
	static void Playing (params string[] names)
	{
		foreach (var name in names)
			Assert.True (Engine.Objects [name].components.OfType<AudioSource> ().Any (a => a.isPlaying)
				|| Engine.Objects [name].components.OfType<ParticleSystem> ().Any (p => p.isPlaying), name);
	}

	static readonly string[] Toppings = { "ChiliParticle", "NoodleParticle", "RedChiliParticle", "VegParticle" };

	/// <summary>
	/// Destroy removes a component from its object's list, so a button reference taken earlier is
	/// gone once the game destroys it.
	/// </summary>
	static bool Gone (tk2dButton button) => !button.gameObject.components.Contains (button);

	[Fact]
	public void MainMenuOpens ()
	{
		Play ("wait 3");
		Playing ("BgSound");
		// A Renderer that Get has to create has order 0, so 10 means the scene set it.
		Assert.All (new[] { "Smoke01", "Smoke02", "Smoke03" }, s => Assert.Equal (10, Get<Renderer> (s).sortingOrder));
		At ("Chef", 1f, -0.5f);
		At ("PlayBtn", -0.7f, 0.3f);
		At ("MoreFunBtn", -2.3f, -0.2f);
		At ("RateUsBtn", -1.2f, -1f);
		At ("Pan", -1.17f, -2.5f);
		At ("MakerText", 2.4f, 3.9f);
		At ("Text", -0.75f, 3.02f);
		At ("Vagitables", -2.6f, -4.2f);
	}

	[Fact]
	public void PlayLoadsSelection ()
	{
		// Fetched before the load, since the load empties Objects and Get would return a new,
		// stopped source.
		var click = Get<AudioSource> ("Click");
		// The argument is parsed as an int and handed to the method's one parameter; the load
		// requested there happens at the end of that same frame.
		Play ("send MainMenu OnClickButton 1");
		Assert.True (click.isPlaying);
		Assert.Equal ("Selection", Scene);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirPages ()
	{
		Play ("send MainMenu OnClickButton 2", "send MainMenu OnClickButton 3");
		Playing ("Click");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Contains ("Open URL: https://play.google.com/store/apps/developer?id=", output.ToString ());
		Get<AudioSource> ("Click").Stop ();
		string before = output.ToString ();
		// Button 4 is expected to print nothing, play no click and stay on MainMenu.
		Play ("send MainMenu OnClickButton 4");
		Assert.Equal (before, output.ToString ());
		Assert.False (Get<AudioSource> ("Click").isPlaying);
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void PrivacyPolicyTapOpensThePage ()
	{
		// Tap presses and releases the pointer within one frame, calling OnMouseDown on the Policy
		// script that Fill adds.
		Play ("tap Policy");
		Assert.Contains ("Open URL: http://www.gamestudio.example/privacy-policy/", output.ToString ());
	}

	[Fact]
	public void ChoosingAFlavourKeepsItAndCheers ()
	{
		Open ("Selection");
		Playing ("Shaker");
		Play ("send Selection ChooseFlavou 3", "wait 1");
		Assert.Equal (3, GameManager.Instance.i_isFlavourSelect);
		Playing ("GoodJob", "Click");
		Playing (Toppings);
		Assert.False (Get<AudioSource> ("Shaker").isPlaying);
		At ("Next", 2.5f, -2.5f);
	}

	[Fact]
	public void NextRoundShowsAdResetsTimerAndLoadsSceneOne ()
	{
		Open ("Selection");
		Assert.Contains ("Selection screen Noodles maker", GoogleAnalytics.Screens);
		GameManager.Instance.TimeObject = 3;
		// Frames after the send: 1, plus 116 for 1.8 s, is 117, about 1.83 s; 13 more for 0.2 s
		// make 130, about 2.03 s, so SceneOne must load between the two.
		Play ("send Selection Next_Level", "wait 1.8");
		Assert.Contains ("AdMob: interstitial asked for", output.ToString ());
		Assert.Equal (60f, GameManager.Instance.TimeObject);
		Assert.Equal ("Selection", Scene);
		Play ("wait 0.2");
		Assert.Equal ("SceneOne", Scene);
	}

	[Fact]
	public void CookingShowsTheChosenPack ()
	{
		for (int flavour = 1; flavour <= 4; flavour++) {
			GameManager.Instance.i_isFlavourSelect = flavour;
			Open ("SceneOne");
			// Flavour 2, for example, expects the sprite "Flavour022"; each Open reloads the
			// scene, so Get reads a fresh sprite.
			Assert.Equal ("Flavour0" + flavour + flavour, Get<tk2dSprite> ("Flavour00").CurrentSprite);
		}
		Assert.Equal (0f, Get<tk2dSprite> ("Noodles01").color.a);
		Assert.Equal (0f, Get<tk2dSprite> ("Noodles02").color.a);
		Assert.Contains ("First Scene Noodles Maker", GoogleAnalytics.Screens);
	}

	[Fact]
	public void BurnerLightsThenGoesOut ()
	{
		Open ("SceneOne");
		Play ("send SceneOne BunerButtonOn", "wait 1");
		Playing ("FireParticles", "BoilingWater");
		At ("Arrow", -5f, -3.21f);
		Play ("wait 1.5");
		At ("Flavour00", 0.616559f, 2f);
		var button = Get<tk2dButton> ("BurnerButton");
		Play ("send SceneOne BunerButtonOn");
		Assert.False (Get<ParticleSystem> ("FireParticles").isPlaying);
		Assert.False (Get<AudioSource> ("BoilingWater").isPlaying);
		Assert.True (Gone (button));
	}

	[Fact]
	public void PouringThePackBringsNoodlesAndSpoon ()
	{
		Open ("SceneOne");
		var button = Get<tk2dButton> ("Flavour00");
		// 1 + 58 frames is about 0.92 s, before any noodle emission; 13 more frames, about 1.13 s,
		// must see exactly one Emit.
		Play ("send SceneOne OnFlavourClick", "wait 0.9");
		Assert.True (Gone (button));
		Assert.Equal (125f, GameObject.Find ("Flavour00").transform.eulerAngles.z, 2);
		Assert.Equal (0, Get<ParticleSystem> ("NoodlesParticle").particleCount);
		Play ("wait 0.2");
		Assert.Equal (1, Get<ParticleSystem> ("NoodlesParticle").particleCount);
		Assert.Equal (0f, Get<tk2dSprite> ("Noodles01").color.a);
		Play ("wait 1");
		Assert.Equal (1f, Get<tk2dSprite> ("Noodles01").color.a);
		Play ("wait 2.5");
		At ("Flavour00", 5f, 2f);
		At ("Spoon", 1.5f, 0f);
	}

	[Fact]
	public void StirringInsideTheSquareMovesTheNoodlesOn ()
	{
		Open ("SceneOne");
		Get<tk2dSprite> ("Noodles01").color = new Color (1, 1, 1, 1);
		// Drag presses at the spoon, then moves the pointer to screen (300, 0), world (3, 0); the
		// pointer stays held, so every later frame sends OnMouseDrag until "up".
		Play ("drag Spoon 3 0", "wait 1");
		Assert.False (Cursor.visible);
		At ("Spoon", 3f, 0f);
		Assert.Equal (0f, Get<tk2dSprite> ("Noodles02").color.a);
		// At (0, 0) one drag frame moves 0.002 of alpha from Noodles01 to Noodles02; 8 s is 512
		// more frames, 1.024 in all, hence the at-least-1 check.
		Play ("drag Spoon 0 0");
		Assert.Equal (0.998f, Get<tk2dSprite> ("Noodles01").color.a, 4);
		Assert.Equal (0.002f, Get<tk2dSprite> ("Noodles02").color.a, 4);
		Play ("wait 8", "up", "wait 1.1");
		Assert.True (Cursor.visible);
		Assert.True (Get<tk2dSprite> ("Noodles02").color.a >= 1);
		At ("Spoon", 5f, 0f);
		Playing ("GoodJob");
		Playing (Toppings);
		Play ("wait 1");
		Assert.Equal ("SceneTwo", Scene);
	}

	[Fact]
	public void DrainingRunsTheBowlAlongItsPath ()
	{
		Open ("SceneTwo");
		Play ("wait 1");
		At ("NoodleBowl", 0.8467145f, 1f);
		At ("Arrow", -2f, 1.02f);
		var button = Get<tk2dButton> ("NoodleBowl");
		Play ("send SceneTwo NoodleBtn", "wait 1.3");
		Assert.True (Gone (button));
		Playing ("WaterParticle", "WaterDrain");
		// The bowl should have reached the first node of the path Fill builds, (-0.5, 2, 0).
		Assert.True ((GameObject.Find ("NoodleBowl").transform.position - new Vector3 (-0.5f, 2f, 0)).magnitude < 0.05f);
		Play ("wait 1");
		Assert.False (Get<ParticleSystem> ("WaterParticle").isPlaying);
		Playing ("GoodJob");
		Playing (Toppings);
		Play ("wait 1.6");
		Assert.Equal ("SceneTwo", Scene);
		Play ("wait 0.2");
		Assert.Equal ("SceneThree", Scene);
	}

	[Fact]
	public void ChoosingABowlKeepsItAndMovesOn ()
	{
		Open ("SceneThree");
		Assert.Contains ("Chartboost: interstitial asked for", output.ToString ());
		Assert.Contains ("Third Scene Noodles Maker", GoogleAnalytics.Screens);
		Play ("send SceneThree ChooseFlavour 2", "wait 0.9");
		Assert.Equal (2, GameManager.Instance.i_isBowlSelect);
		Playing ("Click", "GoodJob");
		Playing (Toppings);
		Play ("wait 0.2");
		Assert.Equal ("SceneFor", Scene);
	}

	[Fact]
	public void ChoosingAForkBringsItToTheBowl ()
	{
		GameManager.Instance.i_isBowlSelect = 3;
		Open ("SceneFor");
		Assert.Equal ("Bowl-3", Get<tk2dSprite> ("Bowl-0").CurrentSprite);
		Play ("send SceneFor ChooseFork 2", "wait 1.1");
		Assert.Equal (2, GameManager.Instance.i_isForkSelect);
		At ("Fork-2", 1.7f, -1.04f);
		At ("Fork-1", -6f, 1f);
		At ("Fork-3", -6f, -1.2f);
		At ("Fork-4", 6f, -0.6f);
		Play ("wait 1");
		Assert.Equal ("SceneFive", Scene);
	}

	[Fact]
	public void GarnishingShowsBowlForkAndAddOns ()
	{
		GameManager.Instance.i_isBowlSelect = 2;
		GameManager.Instance.i_isForkSelect = 4;
		Open ("SceneFive");
		Play ("wait 4");
		// Show uses up the single test ad, so the line must appear once however many frames pass.
		Assert.Single (output.ToString ().Split ('\n'), l => l.Contains ("Unity Ads: test ad shown"));
		Assert.Equal ("Bowl-2", Get<tk2dSprite> ("Bowl-0").CurrentSprite);
		Assert.Equal ("Fork-4", Get<tk2dSprite> ("Fork-0").CurrentSprite);
		At ("AddOns", 0f, 1.61f);
		At ("NextButton", 2.5f, -2.5f);
		for (int garnish = 1; garnish <= 10; garnish++) {
			Play ("send SceneFive OnIngredientselected " + garnish);
			Assert.Equal ("Garnish" + garnish, Get<tk2dSprite> ("Gar" + garnish).CurrentSprite);
		}
		Assert.Equal (10, GameManager.Instance.i_AddOnObj);
		Playing ("Click");
	}

	[Fact]
	public void FinishServesTheBowlAndStartsTheFinalScreen ()
	{
		Open ("SceneFive");
		var button = Get<tk2dButton> ("NextButton");
		Play ("send SceneFive NextBtn4FinalScene", "wait 2.5");
		Assert.True (Gone (button));
		At ("TapToEat", 0f, 3.5f);
		At ("Bowl-0", 0f, -0.5f);
		Assert.Equal (1.2f, GameObject.Find ("Bowl-0").transform.localScale.x, 2);
		At ("Home", 0f, -2.3f);
		At ("RateUs", -1.6f, -2.3f);
		At ("MoreFun", 1.6f, -2.3f);
		// Single checks that the finish adds each script once; EatScript's BoxCollider is added
		// first through RequireComponent.
		Assert.Single (Engine.Objects ["SceneFive"].components.OfType<FinalScene> ());
		Assert.Single (Engine.Objects ["Bg"].components.OfType<EatScript> ());
		Assert.Contains ("FN Screen Noodles Maker", GoogleAnalytics.Screens);
	}

	[Fact]
	public void FinalButtonsGoHomeOrOpenPages ()
	{
		Open ("SceneFive");
		Play ("send SceneFive FinalButtons 2", "send SceneFive FinalButtons 3");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Contains ("Open URL: https://play.google.com/store/apps/developer?id=", output.ToString ());
		Get<AudioSource> ("Click").Stop ();
		Play ("send SceneFive FinalButtons 4");
		Playing ("Click");
		Assert.Equal ("SceneFive", Scene);
		Play ("send SceneFive FinalButtons 1");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void TenBitesEmptyTheBowl ()
	{
		Open ("SceneFive");
		Play ("send SceneFive NextBtn4FinalScene");
		// Stopped so that the checks below see only what the tenth bite starts.
		Array.ForEach (Toppings, t => Get<ParticleSystem> (t).Stop ());
		Get<AudioSource> ("NiceWork").Stop ();
		for (int bite = 1; bite < 10; bite++)
			Play ("tap Bg");
		// Nine bites take 0.1 each from alpha 1, leaving 0.1 up to float rounding, hence four
		// places.
		Assert.Equal (0.1f, Get<tk2dSprite> ("Gar1").color.a, 4);
		Assert.False (Get<AudioSource> ("NiceWork").isPlaying);
		Play ("tap Bg");
		Assert.All (Enumerable.Range (1, 10), i => Assert.Equal (0f, Get<tk2dSprite> ("Gar" + i).color.a, 4));
		Playing ("NiceWork", "Click");
		Playing (Toppings);
		Get<AudioSource> ("Click").Stop ();
		// An eleventh bite returns before the click plays, leaving alpha at 0.
		Play ("tap Bg");
		Assert.False (Get<AudioSource> ("Click").isPlaying);
		Assert.Equal (0f, Get<tk2dSprite> ("Gar10").color.a, 4);
	}

	[Fact]
	public void RoundTimerRunsOutToMainMenu ()
	{
		GameManager.Instance.TimeObject = 60f;
		Open ("SceneFive");
		// With 1/64 s frames, 3840 frames bring 60 exactly to 0; the send frame plus 3834 frames
		// for 59.9 s stays short, and 13 more pass it.
		Play ("send SceneFive NextBtn4FinalScene", "wait 59.9");
		Assert.Equal ("SceneFive", Scene);
		Play ("wait 0.2");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void EscapeGoesBackOneSceneInBuildOrder ()
	{
		for (int level = 1; level < Engine.BuildOrder.Length; level++) {
			Open (Engine.BuildOrder [level]);
			// Escape enters Keys during the first frame's input, after held was copied, so
			// GetKeyDown is true only there; 7 more frames run for 0.1 s, then Keys is cleared.
			Play ("key Escape 0.1");
			Assert.Equal (level - 1, Application.loadedLevel);
		}
	}

	[Fact]
	public void DefaultBranchesLeaveTheDefaults ()
	{
		GameManager.Instance.i_isFlavourSelect = 0;
		Open ("SceneOne");
		Assert.Equal ("default", Get<tk2dSprite> ("Flavour00").CurrentSprite);
		Open ("SceneFor");
		Play ("send SceneFor ChooseFork 5", "wait 1.1");
		// No fork moved, so Fork-1 keeps the origin it was created at.
		At ("Fork-1", 0f, 0f);
		Assert.False (Engine.Objects.ContainsKey ("Fork-5"));
		Play ("wait 1");
		Assert.Equal ("SceneFive", Scene);
		Assert.Equal ("default", Get<tk2dSprite> ("Fork-0").CurrentSprite);
		Play ("send SceneFive OnIngredientselected 11");
		Assert.Equal (11, GameManager.Instance.i_AddOnObj);
		Playing ("Click");
		// Checks the keys rather than calling Find, which would create the objects it looks for.
		Assert.DoesNotContain (Engine.Objects.Keys, name => name.StartsWith ("Gar"));
	}
}
