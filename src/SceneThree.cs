/*
 * Shows a selection screen. Start layers the particles, pulses the prompt, shows a Chartboost ad
 * and logs the screen to Google Analytics. ChooseFlavour stores its argument, plays the praise
 * effects and loads SceneFor one second later.
 */
using UnityEngine;
using System.Collections;

public class SceneThree : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GameObject.Find ("ChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("NoodleParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("RedChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("VegParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("Smoke03").GetComponent<Renderer> ().sortingOrder = 10;
		iTween.ScaleTo(GameObject.Find("Text"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0),"speed", 3f,"looptype", iTween.LoopType.pingPong));
		AdsHandler.Instance.ShowChartboost ();
		AdsHandler.Instance.LogScreenGoogleAnalytic ("Third Scene Noodles Maker");
	}
	
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {            
			Application.LoadLevel(Application.loadedLevel - 1);			
		}
	}
	
	void ChooseFlavour(int select){
		// The value goes into i_isBowlSelect, which SceneFor's Start turns into a "Bowl-" sprite
		// name, so only 1 to 4 change the bowl there.
		GameManager.Instance.i_isBowlSelect = select;
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		Debug.Log ("You Selet Bowl : " + GameManager.Instance.i_isBowlSelect);
		GameObject.Find ("GoodJob").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("VegParticle").GetComponent<ParticleSystem> ().Play ();
		// The coroutine is started by name, and its one-second wait lets the sounds and particles
		// begin before the load.
		StartCoroutine("NextSceneCall");
	}	
	
	IEnumerator NextSceneCall(){
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("SceneFor");
		
	}
	
}
