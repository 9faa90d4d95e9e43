/*
 * Runs the draining step. Start slides the noodle bowl in, and when that tween ends, Arrow4Bowl
 * places a pulsing arrow beside it. NoodleBtn moves the arrow off, sends the bowl along the
 * BowlPath path, starts the water particles and sound, and scales the water layer to full size.
 * DrainingStop then stops the water, plays the praise effects and starts NextScene, which loads
 * SceneThree after two seconds.
 */
using UnityEngine;
using System.Collections;

public class SceneTow : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GameObject.Find ("ChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("NoodleParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("RedChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("VegParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("WaterParticle").GetComponent<Renderer> ().sortingOrder = 10;
		GameObject.Find ("Smoke03").GetComponent<Renderer> ().sortingOrder = 10;
		GameObject.Find ("Smoke01").GetComponent<Renderer> ().sortingOrder = 10;
		// The string "Arrow4Bowl" must match that method's name, since iTween calls it on this
		// object after the one-second slide.
		iTween.MoveTo(GameObject.Find("NoodleBowl"), iTween.Hash("x", 0.8467145f,"y",1f,"time", 1.0f,"easetype", iTween.EaseType.easeOutElastic, "onComplete", "Arrow4Bowl", "OnCompleteTarget", this.gameObject));
		iTween.ScaleTo(GameObject.Find("Text"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0),"speed", 3f,"looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {            
			Application.LoadLevel(Application.loadedLevel - 1);			
		}
	}
	void NoodleBtn ()
	{
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -5f, "y", 1.02f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		// The four-second path move and the two-second delay on the water tween both start here,
		// so the bowl is still travelling when the water layer begins to change.
		iTween.MoveTo (GameObject.Find ("NoodleBowl"), iTween.Hash ("path", iTweenPath.GetPath ("BowlPath"), "time", 4f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("WaterParticle").GetComponent<ParticleSystem> ().Play ();
		// This uses a speed rather than a time, so how long it lasts depends on how far the
		// layer's scale is from 1; DrainingStop runs by name when it ends.
		iTween.ScaleTo (GameObject.Find ("WaterLayer"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1), "speed", 1.0f, "easetype", iTween.EaseType.linear, "onComplete", "DrainingStop", "OnCompleteTarget", this.gameObject, "delay", 2f));
		GameObject.Find ("WaterDrain").GetComponent<AudioSource> ().Play ();
		// Removing the button allows only one drain per visit to the scene.
		Destroy (GameObject.Find ("NoodleBowl").GetComponent<tk2dButton> ());
	}
	
	void DrainingStop ()
	{
		GameObject.Find ("WaterDrain").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("GoodJob").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("WaterParticle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("VegParticle").GetComponent<ParticleSystem> ().Play ();
		StartCoroutine ("NextScene");
	}
	void Arrow4Bowl ()
	{
		// The arrow is set straight to (-2, 1.02) rather than tweened, then pulses without end.
		GameObject.Find ("Arrow").transform.position = new Vector2 (-2, 1.02f);
		iTween.ScaleTo (GameObject.Find ("Arrow"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed", 3f, "looptype", iTween.LoopType.pingPong));
	}
	IEnumerator NextScene ()
	{
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("SceneThree");
	}
}
