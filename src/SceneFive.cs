/*
 * Drives the final dressing scene. On start it layers particles and smoke, slides in the add-on
 * tray and the Next button, and shows the bowl and fork read from GameManager. It also starts an
 * ad once the ad service reports ready. Ingredient taps record the choice and swap the matching
 * garnish sprite. Pressing Next chains tweens: the bowl's move completes into BowlScaleUp, whose
 * bowl scale completes into FinalSceneBtns, which brings in the buttons handled by FinalButtons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class SceneFive : MonoBehaviour {

	void Start () {

		// Order 15 draws the particles above the smoke renderers, which are set to 10 below.
		GameObject.Find ("ChiliParticle").GetComponent<Renderer> ().sortingOrder = 15; 
		GameObject.Find ("NoodleParticle").GetComponent<Renderer> ().sortingOrder = 15; 
		GameObject.Find ("RedChiliParticle").GetComponent<Renderer> ().sortingOrder = 15; 
		GameObject.Find ("VegParticle").GetComponent<Renderer> ().sortingOrder = 15; 

		// The tray starts moving after 0.5 s and the Next button only after 3 s, so the button
		// arrives after the tray.
		iTween.MoveTo (GameObject.Find ("AddOns"), iTween.Hash ("x", 0, "Y", 1.61f, "easetype", iTween.EaseType.easeOutElastic, "delay", 0.5f));
		iTween.MoveTo (GameObject.Find ("NextButton"), iTween.Hash ("x", 2.5f, "Y", -2.5f, "easetype", iTween.EaseType.easeOutElastic, "delay", 3f));
		// Ping-pong scaling toward 0.9 makes the button pulse without end, and it starts at once,
		// while the move's 3 s delay is still running.
		iTween.ScaleTo (GameObject.Find ("NextButton"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("Smoke03").GetComponent<Renderer> ().sortingOrder = 10;
		GameObject.Find ("Smoke01").GetComponent<Renderer> ().sortingOrder = 10;

		iTween.ScaleTo (GameObject.Find ("Text"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));

		// Zero leaves the default Bowl-0 sprite. Each case builds the sprite name from the index,
		// so 3 gives Bowl-3. Values outside 1 to 4 match no case and change nothing.
		if(GameManager.Instance.i_isBowlSelect != 0)
		{
			switch(GameManager.Instance.i_isBowlSelect)
			{
			case 1:
				GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			case 2:
				GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			case 3:
				GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			case 4:
				GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			}
		}
		// Same scheme for the fork: 2 puts the Fork-2 sprite on the Fork-0 object, and 0 or values
		// above 4 keep the default.
		if(GameManager.Instance.i_isForkSelect != 0)
		{
			switch(GameManager.Instance.i_isForkSelect)
			{
			case 1:
				GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Fork-" + GameManager.Instance.i_isForkSelect));
				break;
			case 2:
				GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Fork-" + GameManager.Instance.i_isForkSelect));
				break;
			case 3:
				GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Fork-" + GameManager.Instance.i_isForkSelect));
				break;
			case 4:
				GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Fork-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Fork-" + GameManager.Instance.i_isForkSelect));
				break;
			}
		}

		// The second argument true turns on Unity Ads test mode.
		Advertisement.Initialize("YOUR_GAME_ID",true);
		StartCoroutine(ShowAdWhenReady());
	}

	/// <summary>
	/// Polls once per frame until an ad is ready, then shows it. If none becomes ready, the
	/// coroutine keeps waiting until this object is destroyed or the scene unloads.
	/// </summary>
	private IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.isReady())
			yield return null;
		
		Advertisement.Show();
	}
		

	/// <summary>
	/// The number picks both the Gar object and the Garnish sprite, so 4 sets Gar4 to Garnish4. Any
	/// other value still records the choice and plays the click, but changes no sprite.
	/// </summary>
	void OnIngredientselected(int select)
	{
		GameManager.Instance.i_AddOnObj = select;
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		if(select == 1)
		{
			GameObject.Find ("Gar1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 1));
		}
		else if(select == 2)
		{
			GameObject.Find ("Gar2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 2));
		}
		else if(select == 3)
		{
			GameObject.Find ("Gar3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 3));
		}
		else if(select == 4)
		{
			GameObject.Find ("Gar4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar4").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 4));
		}
		else if(select == 5)
		{
			GameObject.Find ("Gar5").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Gar5").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Garnish" + 5));
		}
		else if(select == 6)
		{
			GameObject.Find ("Gar6").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar6").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 6));
		}
		else if(select == 7)
		{
			GameObject.Find ("Gar7").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar7").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 7));
		}
		else if(select == 8)
		{
			GameObject.Find ("Gar8").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar8").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 8));
		}
		else if(select == 9)
		{
			GameObject.Find ("Gar9").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar9").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 9));
		}
		else if(select == 10)
		{
			GameObject.Find ("Gar10").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Gar10").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Garnish" + 10));
		}
	}

	void NextBtn4FinalScene(){
		Debug.Log ("Next Button for Final Scene");

		// Removing the tk2dButton component stops further presses from starting this sequence
		// again while the button animates away.
		Destroy (GameObject.Find ("NextButton").GetComponent<tk2dButton> ());

		iTween.MoveTo (GameObject.Find ("Text"), iTween.Hash ("x", 6, "Y", 3.5f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("TapToEat"), iTween.Hash ("x", 0, "Y", 3.5f, "easetype", iTween.EaseType.easeOutElastic, "delay",0.5f));
		iTween.ScaleTo (GameObject.Find ("TapToEat"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));

		iTween.MoveTo (GameObject.Find ("AddOns"), iTween.Hash ("x", 8, "Y", 1.61f, "easetype", iTween.EaseType.easeOutElastic));
		// The bowl's move completion calls BowlScaleUp on this object. That starts the chain
		// ending in FinalSceneBtns, so the end buttons appear only after the bowl has arrived and
		// grown.
		iTween.MoveTo (GameObject.Find ("Bowl-0"), iTween.Hash ("x", 0, "Y",-0.5f, "easetype", iTween.EaseType.easeOutElastic,"onComplete", "BowlScaleUp","OnCompleteTarget", gameObject));

		iTween.MoveTo (GameObject.Find ("NextButton"), iTween.Hash ("x", 5, "time", 1, "easetype", iTween.EaseType.easeOutElastic));

		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("NiceWork").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("VegParticle").GetComponent<ParticleSystem> ().Play ();

		// FinalScene and EatScript are added only here, so their behaviour begins after Next is
		// pressed, not when the scene loads.
		GameObject.Find ("SceneFive").AddComponent<FinalScene> ();
		GameObject.Find ("Bg").AddComponent<EatScript> ();
		AdsHandler.Instance.LogScreenGoogleAnalytic("FN Screen Noodles Maker");
	}

	void BowlScaleUp(){
		// The bowl grows to 1.2 at speed 3 rather than over a fixed time, and its completion
		// triggers FinalSceneBtns. The fork tween has no callback.
		iTween.ScaleTo (GameObject.Find ("Bowl-0"), iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "speed",3f, "easetype", iTween.EaseType.linear,"onComplete", "FinalSceneBtns","OnCompleteTarget", gameObject));
		iTween.ScaleTo (GameObject.Find ("Fork-0"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "speed",3f, "easetype", iTween.EaseType.linear));
	}

	void FinalSceneBtns(){
		// Home, RateUs and MoreFun slide to x 0, -1.6 and 1.6 along one row at y -2.3, then each
		// pulses toward 0.9 scale.
		iTween.MoveTo (GameObject.Find ("Home"), iTween.Hash ("x", 0, "Y",-2.3f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("Home"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));

		iTween.MoveTo (GameObject.Find ("RateUs"), iTween.Hash ("x", -1.6f, "Y",-2.3f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("RateUs"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));

		iTween.MoveTo (GameObject.Find ("MoreFun"), iTween.Hash ("x", 1.6f, "Y",-2.3f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("MoreFun"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// 1 returns to the main menu, and 2 and 3 open store pages in the browser. Any other value
	/// only plays the click.
	/// </summary>
	void FinalButtons(int button){
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		switch (button) {
		case 1:
			Application.LoadLevel ("MainMenu");
			break;
		case 2:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.noodles.maker");
			break;
		case 3:
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		}
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Loads the scene one build index before the current one.
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
}
