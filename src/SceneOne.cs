/*
 * Drives the cooking step. Start clears the burner and cooking flags, layers the particles, parks
 * and pulses the arrow, picks the flavour-pack sprite from GameManager.i_isFlavourSelect and hides
 * both noodle sprites. The first burner press lights the fire and sends the arrow away, and the
 * end of that tween calls FlavourCalling to bring the pack in. A second press puts the fire out
 * and removes the burner button for good. Clicking the pack tilts it and starts two timed
 * coroutines that drop noodles, reveal them, swing the pack back and bring in the spoon.
 */
using UnityEngine;
using System.Collections;

public class SceneOne : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Both flags start false, so the first BunerButtonOn press takes the lighting branch.
		GameManager.Instance.b_isCooking = false;
		GameManager.Instance.b_BurnerBtnOn = false;
		GameObject.Find ("ChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("NoodleParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("RedChiliParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("VegParticle").GetComponent<Renderer> ().sortingOrder = 15;
		GameObject.Find ("FireParticles").GetComponent<Renderer> ().sortingOrder = 10;
		// Noodle particles at 9 sit just behind the fire at 10, and both sit behind the food
		// bursts at 15.
		GameObject.Find ("NoodlesParticle").GetComponent<Renderer> ().sortingOrder = 9;
		GameObject.Find ("Arrow").transform.position = new Vector2 (-0.61f, -3.21f);
		iTween.ScaleTo (GameObject.Find ("Arrow"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0), "speed", 3f, "looptype", iTween.LoopType.pingPong));

		if (GameManager.Instance.i_isFlavourSelect != 0) {
			switch(GameManager.Instance.i_isFlavourSelect){
			// Each selection maps to a doubled-digit sprite name, so 2 selects "Flavour022". A
			// value of 0 or above 4 keeps the sprite the scene already has.
			case 1: GameObject.Find("Flavour00").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Flavour00").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Flavour011"));	break;
			case 2: GameObject.Find("Flavour00").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Flavour00").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Flavour022"));	break;
			case 3: GameObject.Find("Flavour00").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Flavour00").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Flavour033"));	break;
			case 4: GameObject.Find("Flavour00").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Flavour00").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Flavour044"));	break;
			}
		}
		// An all-zero colour makes the noodles fully transparent until NoodlesAlphaUp sets
		// Noodles01 to opaque white.
		GameObject.Find("Noodles01").GetComponent<tk2dSprite>().color = new Color(0,0,0,0);
		GameObject.Find("Noodles02").GetComponent<tk2dSprite>().color = new Color(0,0,0,0);
		AdsHandler.Instance.LogScreenGoogleAnalytic("First Scene Noodles Maker");
	}
	
	
	void BunerButtonOn ()
	{
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.b_BurnerBtnOn == false) {
			GameObject.Find ("FireParticles").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("BoilingWater").GetComponent<AudioSource> ().Play ();
			// iTween calls FlavourCalling by its name on this object when the arrow leaves, so
			// renaming that method silently stops the flavour pack from arriving.
			iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -5f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "onComplete", "FlavourCalling", "OnCompleteTarget", this.gameObject));
			GameManager.Instance.b_BurnerBtnOn = true;
		} else if (GameManager.Instance.b_BurnerBtnOn == true) {
			GameObject.Find ("BoilingWater").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("FireParticles").GetComponent<ParticleSystem>().Stop ();
			// Removing the button component ends the toggle after one on-off cycle, even though
			// the flag is set back to false.
			Destroy(GameObject.Find ("BurnerButton").GetComponent<tk2dButton>());
			GameManager.Instance.b_BurnerBtnOn = false;
		}
	}
	void FlavourCalling ()
	{
		iTween.MoveTo (GameObject.Find ("Flavour00"), iTween.Hash ("x", 0.616559f, "y", 2f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "delay", 0.5f));
	}
	
	void OnFlavourClick ()
	{
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		// The click starts a timeline: the tilt at 0 s, one noodle particle at 1 s, the noodles
		// shown and the pack swung back at 2 s, the spoon moving at 2.5 s and the pack leaving at
		// 3 s.
		iTween.RotateTo (GameObject.Find ("Flavour00"), new Vector3 (0f, 0f, 125f), 0.5f);
		StartCoroutine ("NoodlesParticleDown");
		StartCoroutine ("NoodlesAlphaUp");
		// Removing the button keeps a second click from restarting both coroutines.
		Destroy (GameObject.Find ("Flavour00").GetComponent<tk2dButton>());		
	}
	
	IEnumerator NoodlesParticleDown ()
	{
		yield return new WaitForSeconds (1);
		GameObject.Find ("NoodlesParticle").GetComponent<ParticleSystem> ().Emit (1);
	}
	
	IEnumerator NoodlesAlphaUp ()
	{
		yield return new WaitForSeconds (2);
		GameObject.Find("Noodles01").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		iTween.RotateTo(GameObject.Find("Flavour00"), new Vector3 (0f, 0f, 0f), 0.5f);
		StartCoroutine("FlavorBack");
		if(GameObject.Find("Noodles01").GetComponent<tk2dSprite>().color.a >= 1f){
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 1.5f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "delay", 0.5f));
		}
	}
	
	IEnumerator FlavorBack()
	{
		yield return new WaitForSeconds (1);
		iTween.MoveTo (GameObject.Find ("Flavour00"), iTween.Hash ("x", 5f, "y", 2f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}
}
