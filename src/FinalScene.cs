using UnityEngine;

/// <summary>
/// The round's timer on the final screen. It counts GameManager.TimeObject down by each frame's
/// time; when it runs out, the round is over and MainMenu loads, as the Home button does.
/// </summary>
public class FinalScene : MonoBehaviour {

	void Update () {
		GameManager.Instance.TimeObject -= Time.deltaTime;
		if (GameManager.Instance.TimeObject <= 0) {
			Debug.Log ("Round Over");
			Application.LoadLevel ("MainMenu");
		}
	}
}
