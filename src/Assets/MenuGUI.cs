/*
 * Draws the main menu with Unity's immediate-mode GUI and keeps its three settings in PlayerPrefs.
 * Start chooses the language, writes default settings on the first run, loads the stored values
 * back, applies the volume, and then computes every rect and font size once in ekranSizeHesaplama.
 * Each frame, OnGUI shows one of three panels, chosen by ayarlarBool and oyunTipiBool: the
 * settings sliders, the five game-type buttons, or the play and settings buttons. Choosing a game
 * type writes oyunTipi and asks LoadingScreen to load the game scene. After that, OnGUI stops
 * drawing the menu.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour
{
    public GUISkin oynaSkin, ayarlarSkin, bgSkin, otKlasikSkin, otKozMacaSkin, otGommeliSkin, otEsliSkin, backButtonSkin, oyunBitimSayisiSkin;
    /// <summary>
    /// Screen size is read once in Start, so the rects are not rebuilt if the resolution changes
    /// later.
    /// </summary>
    private int sH, sW;

    private Rect oynaButonLabelRect;
    private Rect oynaButonImageRect;
    private Rect ayarButonLabelRect;
    private Rect ayarButonImageRect;
    private Rect ayarlarButonRect;


    private Rect ot1Rect;
    private Rect ot2Rect;
    private Rect ot3Rect;
    private Rect ot4Rect;
    private Rect ot5Rect;

    private Rect otKlasikLabelRect;
    private Rect otKozMacaLabelRect;
    private Rect otGommeliLabelRect;
    private Rect otEsliLabelRect;
    private Rect otEsliLabelRect2;
    private Rect bgTitleRect, bgIconsRect;

    private Rect ayarBgRect;

    private Rect ayarBackButtonRect;

    private Rect oyunBitimSayisiLabelRect;
    private Rect oyunBitimValueRect;

    private Rect sesSeviyeLabelRect;
    private Rect sesSeviyeValueRect;

    private Rect oyunHiziLabelRect;
    private Rect oyunHiziValueRect;

    /// <summary>
    /// These defaults are written to PlayerPrefs only on the first run; Start then replaces them
    /// with the stored values.
    /// </summary>
    private float oyunBitimValue = 5;
    private float sesSeviyeValue = 100;
    private float oyunHiziValue = 5;

    /// <summary>
    /// Panel flags: OnGUI tests ayarlarBool first, so if both flags are true the settings panel
    /// wins.
    /// </summary>
    bool oyunTipiBool;
    bool ayarlarBool;
    public loadingscreen LoadingScreen;
    public LocalizationManager lm;
    public AudioSource butonSes;

    // Use this for initialization
    void Start ()
    {
        sH = Screen.height;
        sW = Screen.width;
        // Compares the enum's name as a string; any language other than Turkish falls back to EN.
        if (Application.systemLanguage.ToString () == "Turkish") {
            lm.instance.SetLang ("TR");
        } else
            lm.instance.SetLang ("EN");
        
        oyunTipiBool = false;
        // GetInt returns 0 for a missing key, so this branch runs only on the first launch, and
        // setting the flag to 1 keeps later launches from overwriting the user's values.
        if (PlayerPrefs.GetInt ("ilkAyar") == 0) {
            PlayerPrefs.SetInt ("ilkAyar", 1);
            PlayerPrefs.SetFloat ("oyunSayisi", oyunBitimValue);
            PlayerPrefs.SetFloat ("sesSeviye", sesSeviyeValue);
            PlayerPrefs.SetFloat ("oyunHizi", oyunHiziValue);
        }

        oyunBitimValue = PlayerPrefs.GetFloat ("oyunSayisi");
        sesSeviyeValue = PlayerPrefs.GetFloat ("sesSeviye");
        // The stored volume runs from 0 to 100 and maps to the listener's 0 to 1 range; for
        // example, 75 becomes 0.75.
        AudioListener.volume = sesSeviyeValue / 100f;
        oyunHiziValue = PlayerPrefs.GetFloat ("oyunHizi");

        // Must come after sH and sW are read, because every rect and font size is derived from
        // them.
        ekranSizeHesaplama ();
    }

    public void OnGUI ()
    {
        // loadingscreen sets async when a scene load starts, so the whole menu disappears as soon
        // as a game type has been picked.
        if (LoadingScreen.async == null) {
            GUI.skin = bgSkin;
            GUI.Label (bgTitleRect, lm.instance.GetWord ("batak").ToUpper ());
            GUI.Box (bgIconsRect, string.Empty);

            if (ayarlarBool) {
                GUI.skin = ayarlarSkin;
                GUI.Box (ayarBgRect, "\n" + lm.instance.GetWord ("ayarlar"));
                GUI.skin = backButtonSkin;
                // The back button uses the same corner rect as the one on the game-type panel and
                // only clears the flag, returning to the main panel.
                if (GUI.Button (ayarBackButtonRect, string.Empty)) {
                    butonSes.Play ();
                    ayarlarBool = false;
                }
                GUI.skin = oyunBitimSayisiSkin;

                GUI.Label (oyunBitimSayisiLabelRect, lm.instance.GetWord ("oyunSayisi") + " : " + (int)oyunBitimValue);
                oyunBitimValue = GUI.HorizontalSlider (oyunBitimValueRect, oyunBitimValue, 1, 20);
                // Saving happens only when the whole-number part changes; with 5.0 stored,
                // dragging to 5.7 writes nothing, while 6.1 writes 6.1.
                if ((int)oyunBitimValue != (int)PlayerPrefs.GetFloat ("oyunSayisi")) {
                    PlayerPrefs.SetFloat ("oyunSayisi", oyunBitimValue);
                }

                GUI.Label (sesSeviyeLabelRect, lm.instance.GetWord ("ses") + " : " + (int)sesSeviyeValue);
                sesSeviyeValue = GUI.HorizontalSlider (sesSeviyeValueRect, sesSeviyeValue, 0, 100);
                if ((int)sesSeviyeValue != (int)PlayerPrefs.GetFloat ("sesSeviye")) {
                    PlayerPrefs.SetFloat ("sesSeviye", sesSeviyeValue);
                    // The volume is applied live while dragging, not only on the next Start.
                    AudioListener.volume = sesSeviyeValue / 100f;
                }
                GUI.Label (oyunHiziLabelRect, lm.instance.GetWord ("oyunHizi") + " : " + (int)oyunHiziValue);
                // The speed slider keeps the value between 3 and 9, so the default of 5 falls
                // inside the range.
                oyunHiziValue = GUI.HorizontalSlider (oyunHiziValueRect, oyunHiziValue, 3, 9);
                if ((int)oyunHiziValue != (int)PlayerPrefs.GetFloat ("oyunHizi")) {
                    PlayerPrefs.SetFloat ("oyunHizi", oyunHiziValue);
                }
            } else if (oyunTipiBool) {
                GUI.skin = backButtonSkin;
                if (GUI.Button (ayarBackButtonRect, string.Empty)) {
                    butonSes.Play ();
                    oyunTipiBool = false;
                }
                GUI.skin = oynaSkin;

                // The four game-type skins get a shared label font size of sH / 40 in
                // ekranSizeHesaplama.
                GUI.skin = otKlasikSkin;

                GUI.Label (otKlasikLabelRect, lm.instance.GetWord ("klasikIhale"));
                if (GUI.Button (ot1Rect, string.Empty)) {
                    butonSes.Play ();
                    // Each button stores its index 0 to 4 under oyunTipi before loading; passing
                    // an empty level name makes loadingscreen load its own LevelToLoad.
                    PlayerPrefs.SetFloat ("oyunTipi", 0);
                    LoadingScreen.openGameScreen (string.Empty);
                }

                GUI.skin = otKozMacaSkin;
                GUI.Label (otKozMacaLabelRect, lm.instance.GetWord ("kozMaca"));
                if (GUI.Button (ot2Rect, string.Empty)) {
                    butonSes.Play ();
                    PlayerPrefs.SetFloat ("oyunTipi", 1);
                    LoadingScreen.openGameScreen (string.Empty);
                }

                GUI.skin = otGommeliSkin;
                GUI.Label (otGommeliLabelRect, lm.instance.GetWord ("gommeli"));
                if (GUI.Button (ot3Rect, string.Empty)) {
                    butonSes.Play ();
                    PlayerPrefs.SetFloat ("oyunTipi", 2);
                    LoadingScreen.openGameScreen (string.Empty);
                }

                GUI.skin = otEsliSkin;
                GUI.Label (otEsliLabelRect, lm.instance.GetWord ("esliYapayZeka"));
                if (GUI.Button (ot4Rect, string.Empty)) {
                    butonSes.Play ();
                    PlayerPrefs.SetFloat ("oyunTipi", 3);
                    LoadingScreen.openGameScreen (string.Empty);
                }

                // The fifth button sets no skin of its own, so it is drawn with otEsliSkin, still
                // active from the fourth.
                GUI.Label (otEsliLabelRect2, lm.instance.GetWord ("esliElle"));
                if (GUI.Button (ot5Rect, string.Empty)) {
                    butonSes.Play ();
                    PlayerPrefs.SetFloat ("oyunTipi", 4);
                    LoadingScreen.openGameScreen (string.Empty);
                }
            } else {
                GUI.skin = oynaSkin;
                GUI.Label (oynaButonLabelRect, lm.instance.GetWord ("oyna"));
                if (GUI.Button (oynaButonImageRect, string.Empty)) {
                    butonSes.Play ();
                    oyunTipiBool = true;
                }

                GUI.skin = ayarlarSkin;
                GUI.Label (ayarButonLabelRect, lm.instance.GetWord ("ayarlar"));
                if (GUI.Button (ayarButonImageRect, string.Empty)) {
                    butonSes.Play ();
                    ayarlarBool = true;
                }
            }
        }
    }

    void ekranSizeHesaplama ()
    {
        // Example with a 1920×1080 screen: font 54, title at x 852, y 180, 216×54, and the icon
        // box at y 72 with height 108, so the box ends exactly where the title begins.
        bgSkin.label.fontSize = sH / 20;
        bgTitleRect = new Rect (sW / 2 - (sH / 10), sH / 6, sH / 5, sH / 20);
        bgIconsRect = new Rect (sW / 2 - (sH / 10), (sH / 6) - (sH / 10), sH / 5, sH / 10);

        oynaSkin.label.fontSize = sH / 30;
        // At 1080 high, the play image spans y 389 to 497 and its label starts at 497, directly
        // below it; sH / 25 truncates to 43.
        oynaButonLabelRect = new Rect (sW / 2 - (sH / 14), sH / 2 - (sH / 25), sH / 7, sH / 25);
        oynaButonImageRect = new Rect (sW / 2 - (sH / 20), sH / 2 - (sH / 10) - (sH / 25), sH / 10, sH / 10);

        ayarlarSkin.label.fontSize = sH / 30;
        // Mirrors the play button below the centre line: the image starts at sH/2 + sH/25 and its
        // label sits one image height lower.
        ayarButonLabelRect = new Rect (sW / 2 - (sH / 14), sH / 2 + sH / 25 + (sH / 10), sH / 7, sH / 25);
        ayarButonImageRect = new Rect (sW / 2 - (sH / 20), sH / 2 + sH / 25, sH / 10, sH / 10);

        // Chained assignment gives all four game-type skins the same label size.
        otEsliSkin.label.fontSize = otGommeliSkin.label.fontSize = otKozMacaSkin.label.fontSize = otKlasikSkin.label.fontSize = sH / 40;

        // The five buttons form a two-column grid around the centre. At 1920×1080 the columns
        // start at x 798 and 1014 and the rows at y 324, 486 and 648, each button 108 square.
        ot1Rect = new Rect (sW / 2 - sH / 20 - sH / 10, sH / 2 - sH / 5, sH / 10, sH / 10);
        ot2Rect = new Rect (sW / 2 + sH / 20, sH / 2 - sH / 5, sH / 10, sH / 10);
        ot3Rect = new Rect (sW / 2 - sH / 20 - sH / 10, sH / 2 - sH / 20, sH / 10, sH / 10);
        ot4Rect = new Rect (sW / 2 + sH / 20, sH / 2 - sH / 20, sH / 10, sH / 10);
        ot5Rect = new Rect (sW / 2 - sH / 20 - sH / 10, sH / 2 + sH / 10, sH / 10, sH / 10);

        // Each label is twice the button width and centred under its button; at 1080 the first
        // label spans x 744 to 960, centred on 852 like ot1, and starts at y 432, right below it.
        otKlasikLabelRect = new Rect (sW / 2 - (sH / 10) - (sH / 10), sH / 2 - sH / 5 + sH / 10, sH / 5, sH / 25);
        otKozMacaLabelRect = new Rect (sW / 2 - (sH / 10) + sH / 10, sH / 2 - sH / 5 + sH / 10, sH / 5, sH / 25);

        otGommeliLabelRect = new Rect (sW / 2 - (sH / 10) - (sH / 10), sH / 2 - sH / 20 + sH / 10, sH / 5, sH / 25);
        otEsliLabelRect = new Rect (sW / 2 - (sH / 10) + sH / 10, sH / 2 - sH / 20 + sH / 10, sH / 5, sH / 25);

        otEsliLabelRect2 = new Rect (sW / 2 - (sH / 10) - (sH / 10), sH / 2 + (sH / 10) + sH / 10, sH / 5, sH / 25);


        ayarlarSkin.box.fontSize = sH / 30;
        // The settings box covers the whole screen and is drawn as the backdrop for that panel.
        ayarBgRect = new Rect (0, 0, sW, sH);

        // A square of sH/12 inset sH/100 from the top-left corner; both sub-panels use it as their
        // back button.
        ayarBackButtonRect = new Rect (sH / 100, sH / 100, sH / 12, sH / 12);

        oyunBitimSayisiSkin.label.fontSize = sH / 40;
        oyunBitimSayisiSkin.horizontalSlider.fixedHeight = sH / 30;
        oyunBitimSayisiSkin.horizontalSliderThumb.fixedHeight = sH / 30;
        oyunBitimSayisiSkin.horizontalSliderThumb.fixedWidth = sH / 30;
        // Each setting row puts its label at one tenth of the width and its slider just past the
        // middle. At 1080 high the three rows sit at y 180, 324 and 468.
        oyunBitimSayisiLabelRect = new Rect (sW / 10, sH / 2 - sH / 3, sW / 2, sH / 30);
        oyunBitimValueRect = new Rect (sW / 2 + sW / 20, sH / 2 - sH / 3, sW / 3, sH / 10);

        sesSeviyeLabelRect = new Rect (sW / 10, sH / 2 - sH / 5, sW / 2, sH / 30);
        sesSeviyeValueRect = new Rect (sW / 2 + sW / 20, sH / 2 - sH / 5, sW / 3, sH / 10);

        oyunHiziLabelRect = new Rect (sW / 10, sH / 2 - sH / 15, sW / 2, sH / 30);
        oyunHiziValueRect = new Rect (sW / 2 + sW / 20, sH / 2 - sH / 15, sW / 3, sH / 10);
    }
}
