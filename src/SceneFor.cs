/*
 * Runs a fork-choosing screen. Start layers the celebration particles above the smoke, starts a
 * pulsing text prompt and swaps the bowl sprite to the one chosen earlier in
 * GameManager.i_isBowlSelect. ChooseFork records the choice in GameManager.i_isForkSelect, plays
 * the click and praise sounds and the four food particle bursts, and slides the chosen fork to the
 * centre while the other three move away. It also starts NextSceneCall, which loads SceneFive two
 * seconds later. Escape returns to the scene one build index back.
 */
using UnityEngine;
using System.Collections;

public class SceneFor : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Sorting order 15 for the four food particles against 10 for the smoke puts the bursts in
		// front of the smoke when both share a sorting layer.
		GameObject.Find ("ChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("NoodleParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("RedChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("VegParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("Smoke03").GetComponent<Renderer> ().sortingOrder = 10;
		GameObject.Find ("Smoke01").GetComponent<Renderer> ().sortingOrder = 10;
		// The ping-pong tween never ends, so the prompt keeps pulsing between its own scale and
		// 0.9 until the scene unloads.
		iTween.ScaleTo(GameObject.Find("Text"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0),"speed", 3f,"looptype", iTween.LoopType.pingPong));
		// The selection becomes part of a sprite name, so a value of 3 gives "Bowl-3". The four
		// cases do the same thing, and any value other than 1 to 4, including 0, leaves the Bowl-0
		// sprite as it is.
		if (GameManager.Instance.i_isBowlSelect != 0) {
			switch (GameManager.Instance.i_isBowlSelect) {
			
			case 1:
				GameObject
								.Find ("Bowl-0")
								.GetComponent<tk2dSprite> ()
								.SetSprite (GameObject
										.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			case 2:
				GameObject
								.Find ("Bowl-0")
								.GetComponent<tk2dSprite> ()
								.SetSprite (GameObject
										.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			case 3:
				GameObject
								.Find ("Bowl-0")
								.GetComponent<tk2dSprite> ()
								.SetSprite (GameObject
										.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			case 4:
				GameObject
								.Find ("Bowl-0")
								.GetComponent<tk2dSprite> ()
								.SetSprite (GameObject
										.Find ("Bowl-0").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Bowl-" + GameManager.Instance.i_isBowlSelect));
				break;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Loads the scene whose build index is one below the current one.
		if (Input.GetKeyDown(KeyCode.Escape)) {            
			Application.LoadLevel(Application.loadedLevel - 1);			
		}
	}
	
	/// <summary>
	/// select picks which of Fork-1 to Fork-4 is kept. The scene change is queued before the
	/// tweens, and its two-second wait outlasts their one-second moves.
	/// </summary>
	void ChooseFork(int select){
		GameManager.Instance.i_isForkSelect = select;
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		Debug.Log ("You Selet Bowl : " + GameManager.Instance.i_isForkSelect);
		GameObject.Find ("GoodJob").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("VegParticle").GetComponent<ParticleSystem> ().Play ();
		// The coroutine is started by name, so renaming NextSceneCall stops the scene change
		// without a compile error. It runs whatever select was, even a value outside 1 to 4 that
		// moves no fork.
		StartCoroutine("NextSceneCall");
		if (GameManager.Instance.i_isForkSelect != 0) {
			switch (GameManager.Instance.i_isForkSelect) {
			case 1:
				// Each case sends the chosen fork to the shared spot (1.7, -1.04) and the other
				// three to x = 6 or -6 at fixed heights. For select = 2, Fork-2 moves to the
				// centre while Fork-1, Fork-3 and Fork-4 leave.
				iTween.MoveTo (GameObject.Find ("Fork-1"), iTween.Hash ("x", 1.7f, "y", -1.04f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-2"), iTween.Hash ("x", 6f, "y", 1.4f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-3"), iTween.Hash ("x", -6f, "y", -1.2f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-4"), iTween.Hash ("x", 6f, "y", -0.6f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				break;
			case 2:
				iTween.MoveTo (GameObject.Find ("Fork-2"), iTween.Hash ("x", 1.7f, "y", -1.04f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-1"), iTween.Hash ("x", -6f, "y", 1f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-3"), iTween.Hash ("x", -6f, "y", -1.2f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-4"), iTween.Hash ("x", 6f, "y", -0.6f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				break;
			case 3:
				iTween.MoveTo (GameObject.Find ("Fork-3"), iTween.Hash ("x", 1.7f, "y", -1.04f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-1"), iTween.Hash ("x", -6f, "y", 1f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-2"), iTween.Hash ("x", 6f, "y", 1.4f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-4"), iTween.Hash ("x", 6f, "y", -0.6f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				break;
			case 4:
				iTween.MoveTo (GameObject.Find ("Fork-4"), iTween.Hash ("x", 1.7f, "y", -1.04f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-1"), iTween.Hash ("x", -6f, "y", 1f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-2"), iTween.Hash ("x", 6f, "y", 1.4f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("Fork-3"), iTween.Hash ("x", -6f, "y", -1.2f, "time", 1.0f, "easetype", iTween.EaseType.linear));
				break;
			}
		}
		
		
	}	
	
	IEnumerator NextSceneCall(){
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("SceneFive");
		
	}
}
