/*
 * Runs the flavour selection scene. On start it layers smoke and particles, pulses the prompt
 * text, and plays the shaker sound while the four flavour objects shake. Choosing a flavour stores
 * it in GameManager, plays particles and sounds, stops the shaker, and brings in a pulsing Next
 * button. Next requests an interstitial, resets the shared timer, and loads SceneOne two seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectionScene : MonoBehaviour {

	void Start () {
		GameObject.Find ("Smoke03").GetComponent<Renderer> ().sortingOrder = 10;
		GameObject.Find ("ChiliParticle").GetComponent<Renderer> ().sortingOrder = 15; 
		GameObject.Find ("NoodleParticle").GetComponent<Renderer> ().sortingOrder = 15; 
		GameObject.Find ("RedChiliParticle").GetComponent<Renderer> ().sortingOrder = 15; 
		GameObject.Find ("VegParticle").GetComponent<Renderer> ().sortingOrder = 15; 

		iTween.ScaleTo (GameObject.Find ("Text"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed",3f, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("Shaker").GetComponent<AudioSource> ().Play ();
		// Each flavour shakes by up to 30 degrees around z for 2 seconds.
		iTween.ShakeRotation(GameObject.Find("Flavour01"),new Vector3(0,0,30),2f);
		iTween.ShakeRotation(GameObject.Find("Flavour02"),new Vector3(0,0,30),2f);
		iTween.ShakeRotation(GameObject.Find("Flavour03"),new Vector3(0,0,30),2f);
		iTween.ShakeRotation(GameObject.Find("Flavour04"),new Vector3(0,0,30),2f);
		AdsHandler.Instance.LogScreenGoogleAnalytic("Selection screen Noodles maker");
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
		
	void ChooseFlavou(int select)
	{
		// A later pick overwrites an earlier one, so only the last flavour chosen is what
		// GameManager carries on.
		GameManager.Instance.i_isFlavourSelect = select;
		Debug.Log ("You Selet Flaour : " + GameManager.Instance.i_isFlavourSelect);
		GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("VegParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("GoodJob").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Shaker").GetComponent<AudioSource> ().Stop ();
		iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 2.5f, "Y", -2.5f, "easetype", iTween.EaseType.easeOutElastic));
		// This pulse uses a fixed 0.5 s time, where the other pulses in these scenes use speed 3.
		iTween.ScaleTo (GameObject.Find ("Next"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "time",0.5f, "looptype", iTween.LoopType.pingPong));
	}

	void Next_Level()
	{
		AdsHandler.Instance.ShowAdmobInterstitial ();
		// The shared timer goes back to 60 s here, because GameManager would otherwise keep
		// whatever value it last held.
		GameManager.Instance.TimeObject = 60f;
		// The coroutine is started by its name as a string, so the name must match
		// NextScenecalling exactly.
		StartCoroutine ("NextScenecalling");
	}

	IEnumerator NextScenecalling()
	{
		// SceneOne loads 2 s after the interstitial is requested.
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("SceneOne");
	}

}
