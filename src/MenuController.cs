/*
 * Drives the menu: it logs a menu event and hides the panel and four texts at start, then on
 * OnClick reveals them in stages before loading scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {

    [SerializeField]
    private Text Text1;

    [SerializeField]
    private Text Text2;

    [SerializeField]
    private Text Text3;

    [SerializeField]
    private Text Text4;

    [SerializeField]
    private GameObject Panel;

    void Start () {
        GoogleAnalytics.instance.LogEvent("Menu", "Menu");
        Panel.SetActive (false);
        Text1.gameObject.SetActive (false);
        Text2.gameObject.SetActive (false);
        Text3.gameObject.SetActive (false);
        Text4.gameObject.SetActive (false);
    }

    /// <summary>
    /// Each call starts a separate Loader, so a second click runs a second reveal sequence
    /// alongside the first.
    /// </summary>
    public void OnClick(){
        StartCoroutine (Loader ());
        GoogleAnalytics.instance.LogEvent("PressedPlayButton", "PressedPlayButton");
    }

    IEnumerator Loader() {
        Panel.SetActive (true);
        Text1.gameObject.SetActive (true);
        Text2.gameObject.SetActive (true);
        // Text3 appears 5 seconds after the click and Text4 3 seconds later, about 8 seconds in
        // total.
        yield return new WaitForSeconds(5);
        Text3.gameObject.SetActive (true);
        yield return new WaitForSeconds(3);
        Text4.gameObject.SetActive (true);
        // The scene switch happens in a later frame, so the log line below still runs.
        SceneManager.LoadScene (1);
        Debug.Log ("Load Scene");
    }
}
