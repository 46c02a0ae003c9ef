/*
 * Shows a loading overlay and loads a scene asynchronously. Start hides the overlay and sets its
 * localized text. openGameScreen starts the coroutine, which reveals the overlay and stores the
 * load operation in async, the field MenuGUI checks to stop drawing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class loadingscreen : MonoBehaviour
{
    private int sH;
    public string LevelToLoad;
         
    public GameObject background;
    public GameObject text;

    public AsyncOperation async;
    public LocalizationManager lm;
    // Use this for initialization
    void Start ()
    {
        sH = Screen.height;
        async = null;
        background.SetActive (false);
        text.SetActive (false);
        text.GetComponent<GUIText> ().text = lm.instance.GetWord ("loading");
    }

    public void openGameScreen (string level)
    {
        // An empty name falls back to the LevelToLoad set in the inspector.
        if (level != string.Empty) {
            StartCoroutine (DisplayLoadingScreen (level));
        } else {
            StartCoroutine (DisplayLoadingScreen (LevelToLoad));
        }
    }

    IEnumerator DisplayLoadingScreen (string level)
    {
        background.SetActive (true);
        text.SetActive (true);
        GUIText textgui = text.GetComponent<GUIText> ();
        textgui.fontSize = sH / 30;
        async = SceneManager.LoadSceneAsync (level);
        while (!async.isDone) {
            yield return async;
        }
    }
}
