/*
 * Runs the game scene. On start it sets up Appodeal interstitial and banner ads, shows a bottom
 * banner and launches three coroutines that restart themselves: a looping loading-text animation,
 * a one-second tick counter that reloads scene 0 once _timer passes crushDelay, and an
 * interstitial repeated every appodealDelay seconds. Each mouse press moves Capture to the clicked
 * point, plays the snap sound and logs an analytics event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AppodealAds.Unity.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    [SerializeField]
    private GameObject Capture;

    [SerializeField]
    private Text LoadText;

    [SerializeField]
    private AudioClip CamSnap;

    [SerializeField]
    private AudioSource OneShotAudioSource;

    public string appKey;
    public int crushDelay;
    public int appodealDelay;
    /// <summary>
    /// Seconds counted by Counter, starting at 0 each time this component is created.
    /// </summary>
    private int _timer;

    // Use this for initialization
    void Start () {
        // The ad types are OR-ed as bit flags so one call requests both.
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER);
        Appodeal.show(Appodeal.BANNER_BOTTOM);
        StartCoroutine(Loader());
        StartCoroutine(Counter(crushDelay));
        StartCoroutine(ShowAppodeal(appodealDelay));
        GoogleAnalytics.instance.LogEvent("GameStarted", "GameStarted");
    }

    void Update()
    {
        if (Input.GetKeyDown (KeyCode.Mouse0)){
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));

            Vector3 Moveto = new Vector3(Capture.transform.position.x, Capture.transform.position.y, 0f);
            // With t = 1, Lerp returns mousePosition exactly, so Capture jumps straight to the
            // click rather than easing.
            Capture.transform.position = Vector3.Lerp (Moveto, mousePosition , 1f);
            // The converted point carries the camera's z rather than 0, so z is forced back to 0
            // to keep Capture on the game plane.
            Capture.transform.position = new Vector3(Capture.transform.position.x, Capture.transform.position.y, 0f);

            OneShotAudioSource.PlayOneShot (CamSnap);

            GoogleAnalytics.instance.LogEvent("Capture", "Capture");
        }
    }

    /// <summary>
    /// Ticks once per second by starting a new copy of itself after each wait. With crushDelay 3,
    /// _timer goes 1, 2, 3, 4 over about four seconds, then the next call sees 4 &gt; 3 and loads
    /// scene 0.
    /// </summary>
    IEnumerator Counter(int crushDelay){
        if (_timer <= crushDelay) {
            _timer++;
            Debug.Log (_timer);
            yield return new WaitForSeconds (1);
            StartCoroutine (Counter(crushDelay));
        } else {
            SceneManager.LoadScene (0);
        }
    }

    /// <summary>
    /// Shows an interstitial every delay seconds for as long as this object runs coroutines.
    /// </summary>
    IEnumerator ShowAppodeal(int delay){
        yield return new WaitForSeconds (delay);
        Appodeal.show (Appodeal.INTERSTITIAL);
        Debug.Log ("Appodeal");
        StartCoroutine (ShowAppodeal (delay));
    }

    /// <summary>
    /// Cycles LoadText through one, two and three dots, a second each, then restarts itself.
    /// </summary>
    IEnumerator Loader() {
        LoadText.text = "Loading.";
        yield return new WaitForSeconds(1);

        LoadText.text = "Loading..";
        yield return new WaitForSeconds(1);

        LoadText.text = "Loading...";
        yield return new WaitForSeconds(1);

        StartCoroutine (Loader ());
    }
}
