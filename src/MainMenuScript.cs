/*
 * Animates the main menu into place when the scene starts and routes numbered button clicks to a
 * scene change or an external page. Start plays the background audio and lifts the smoke sprites'
 * draw order. It then starts iTween tweens: bouncing one-second moves staggered by delays so the
 * pieces arrive in sequence, and endless ping-pong scaling on the buttons and title. Every object
 * is looked up by name with GameObject.Find, so a renamed or missing scene object leaves null and
 * throws at that line.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
        // A sorting order of 10 draws each smoke sprite in front of sprites with a lower order in
        // the same sorting layer.
        GameObject.Find("Smoke01").GetComponent<Renderer>().sortingOrder = 10;
        GameObject.Find("Smoke02").GetComponent<Renderer>().sortingOrder = 10;
        GameObject.Find("Smoke03").GetComponent<Renderer>().sortingOrder = 10;

        // Start delays stagger arrivals: Chef at 0s, then Pan, MakerText and Text at 0.2s, PlayBtn
        // at 1s, MoreFunBtn at 1.5s, RateUsBtn at 1.8s and Vagitables at 2s.
        iTween.MoveTo(GameObject.Find("Chef"), iTween.Hash("x", 1f, "y", -0.5f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("PlayBtn"), iTween.Hash("x", -0.7f, "y", 0.3f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 1f));
        // The pingPong loop makes this scale go back and forth toward 0.9 with no end, at speed 3.
        iTween.ScaleTo(GameObject.Find("PlayBtn"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0f), "speed", 3f, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("MoreFunBtn"), iTween.Hash("x", -2.3f, "y", -0.2f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 1.5f));
        iTween.ScaleTo(GameObject.Find("MoreFunBtn"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0f), "speed", 3f, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("RateUsBtn"), iTween.Hash("x", -1.2f, "y", -1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 1.8f));
        iTween.ScaleTo(GameObject.Find("RateUsBtn"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0f), "speed", 3f, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("Pan"), iTween.Hash("x", -1.17f, "y", -2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.2f));
        iTween.MoveTo(GameObject.Find("MakerText"), iTween.Hash("x", 2.4f, "y", 3.9f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.2f));
        iTween.ScaleTo(GameObject.Find("MakerText"), iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0f), "speed", 3f, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("Text"), iTween.Hash("x", -0.75f, "y", 3.02f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.2f));
        iTween.MoveTo(GameObject.Find("Vagitables"), iTween.Hash("x", -2.6f, "y", -4.2f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "delay", 2f));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClickButton(int button)
    {
        // Code 1 loads the Selection scene, and 2 and 3 open web pages; any other value does
        // nothing, not even the click sound.
        switch (button)
        {
            case 1:
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                Debug.Log("Play Button Pressed");
                Application.LoadLevel("Selection");

                break;
            case 2:
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                Debug.Log("Rate Button Pressed");
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtano.noodles.maker");
                break;
            case 3:
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                Debug.Log("More Fun Button Pressed");
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Studio");
                break;
           }
    }
}
