using UnityEngine;




public class Policy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		gameObject.AddComponent<tk2dButton>();       
		
		gameObject.GetComponent<tk2dButton>().targetObject = gameObject;
		// Looked up by name on press; renaming PrivacyPolicy silently breaks the button.
		gameObject.GetComponent<tk2dButton>().ActionDown = "PrivacyPolicy";
		
		// High order keeps it drawn above other sprites.
		gameObject.GetComponent<tk2dSprite>().SortingOrder = 1000;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void PrivacyPolicy()
	{
		
		Application.OpenURL("http://www.gamestudio.example/privacy-policy/");
	}
}
