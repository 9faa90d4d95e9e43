using UnityEngine;

/// <summary>
/// Tap to eat: each tap on the background takes a bite. OnMouseDown only fires when the object has
/// a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class EatScript : MonoBehaviour {

	private int bites;

	private void OnMouseDown()
	{
		// The tenth bite empties the bowl, so taps after it do nothing.
		if (bites >= 10)
			return;
		bites++;
		GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		// Each bite takes a tenth of every garnish's alpha.
		for (int i = 1; i <= 10; i++) {
			GameObject.Find ("Gar" + i).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1,
				GameObject.Find ("Gar" + i).GetComponent<tk2dSprite> ().color.a - 0.1f);
		}
		if (bites == 10) {
			Debug.Log ("Bowl Empty");
			GameObject.Find ("NiceWork").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("VegParticle").GetComponent<ParticleSystem> ().Play ();
		}
	}
}
