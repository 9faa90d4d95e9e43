/*
 * Lets the player drag any object carrying a BoxCollider with the mouse, and raises down, move and
 * up events for listeners. When the dragged object is named Spoon and sits inside the square from
 * -2 to 2 on x and y, each drag frame fades Noodles01 out and Noodles02 in. Once Noodles02 reaches
 * full alpha, the spoon is tweened off to x 5. Its completion callback plays a sound and
 * particles, and a coroutine loads SceneTwo one second later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	/// <summary>
	/// Set on the first frame Noodles02 reaches full alpha, so the spoon tween and the scene load
	/// start once, not on every later drag frame.
	/// </summary>
	private bool isNoodlesDone;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	private void OnMouseDown()
	{
		// Stores the world-space gap between the object and the cursor. OnMouseDrag adds it back,
		// so the grabbed point stays under the cursor instead of the object snapping to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		if(ActionDownEvent != null)
			ActionDownEvent();
	}

	private void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		if(ActionMoveEvent != null)
			ActionMoveEvent();
		if (gameObject.transform.name == "Spoon") {
			if (gameObject.transform.position.x > -2) {
				if (gameObject.transform.position.x < 2) {
					if (gameObject.transform.position.y > -2) {
						if (gameObject.transform.position.y < 2) {
							Debug.Log ("Spoon Area Here");
							// Each drag frame inside the area moves 0.002 of alpha from one sprite
							// to the other, so a full swap from 0 to 1 takes 500 frames of
							// dragging.
							GameObject.Find ("Noodles01").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1,
								GameObject.Find ("Noodles01").GetComponent<tk2dSprite> ().color.a - 0.002f);
							GameObject.Find ("Noodles02").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1,
								GameObject.Find ("Noodles02").GetComponent<tk2dSprite> ().color.a + 0.002f);
							if (!isNoodlesDone && GameObject.Find ("Noodles02").GetComponent<tk2dSprite> ().color.a >= 1) {
								isNoodlesDone = true;
								Debug.Log (" Noodle's alpha  = 1 ");
								// The onComplete value names ParticlesCalling on this object by
								// string, so renaming that method breaks the chain without a
								// compile error.
								iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 5, "time", 1, "easetype", iTween.EaseType.easeOutElastic,"onComplete","ParticlesCalling","OnCompleteTarget",gameObject));
							}
						}
					}
				}
			}
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		if(ActionUpEvent != null)
			ActionUpEvent();
	}

	void ParticlesCalling(){
		GameObject.Find ("GoodJob").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ChiliParticle").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("NoodleParticle").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("RedChiliParticle").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("VegParticle").GetComponent<ParticleSystem>().Play ();
		StartCoroutine ("NextSceneCalling");
	}

	IEnumerator NextSceneCalling()
	{
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("SceneTwo");
		Debug.Log (" Next Scene Loading ");
	}
}
