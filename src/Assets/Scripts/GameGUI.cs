/*
 * Draws the in-game overlay of a card game with Unity's immediate-mode GUI: player name and score
 * labels, the chosen trump suit icon, an exit confirmation dialog, a scrollable score sheet and a
 * game-over winner panel. Start caches the screen size once and derives the rectangles and font
 * sizes from it. Update rebuilds the player label strings each frame from gameScreenController's
 * scores and bid. OnGUI draws those strings and reads controller flags such as exitGameBool and
 * oyunBitis to pick which panel to show. oyuncuPuanHesaplama turns the controller's per-round
 * score lists into the score-sheet text, the totals and the winner that OnGUI later displays.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour
{
    //Değişkenler
    private int sH;
    /// <summary>
    /// Screen height and width are captured once in Start, so later resolution changes are not
    /// picked up, and integer divisions such as sH / 7 truncate.
    /// </summary>
    private int sW;
    private int count;
    /// <summary>
    /// Number of score-sheet rows (rounds plus the header row), set by oyuncuPuanHesaplama; it
    /// stays 0 until the first call, which gives both scroll views a zero-height content area.
    /// </summary>
    private int textHeight;
    /// <summary>
    /// The highest total and the name of its holder are set by oyuncuPuanHesaplama; before that,
    /// the winner panel shows -1 and an empty name, because a null string concatenates as empty.
    /// </summary>
    private int enYuksekPuan = -1;
    /// <summary>
    /// Per-seat totals, recomputed from zero on every oyuncuPuanHesaplama call.
    /// </summary>
    private int p1Toplam;
    private int p2Toplam;
    private int p3Toplam;
    private int p4Toplam;
	
    public GUISkin yazbozEkranSkin;
    public GUISkin oyunBitisSkin;
    public GUISkin menuSkin;
    public GUISkin oyunIciSkin;
    public GUISkin karoSkin;
    public GUISkin kupaSkin;
    public GUISkin macaSkin;
    public GUISkin sinekSkin;
    public GUISkin backButtonSkin;
    public GUISkin exitGameScreenkin;
    public GUISkin greenButtonSkin;
    public GameScreenController gameScreenController;


	private Rect p1Rect;
	private Rect p2Rect;
	private Rect p3Rect;
	private Rect p4Rect;

	private Rect kozTipiRect;

	private Rect yazbozRect;
	private Rect oyunuKazananLabelRect;

	private Rect yazbozScrollRect;
	private Rect yazbozTitleRect;
	private Rect ayarBackButtonRect;
	private Rect exitGameBoxRect;
	private Rect yesButtonRect;
	private Rect noButtonRect;
	private Rect oyunBitisYenidenRect;
	private Rect oyunBitisMenuRect;

	private string p1name;
	private string p2name;
	private string p3name;
	private string p4name;
    /// <summary>
    /// Multi-line rich-text columns for the score sheet: a header name, one numbered line per round
    /// and a red total line.
    /// </summary>
    private string p1yazboz;
    private string p2yazboz;
    private string p3yazboz;
    private string p4yazboz;
    private string enYuksekPuanAlan;
    /// <summary>
    /// Shared by the score-sheet and winner scroll views, so a scroll offset left in one carries
    /// over to the other.
    /// </summary>
    public Vector2 scrollPosition =  Vector2.zero;
    /// <summary>
    /// Toggled by the score-sheet button; while it is true the game-over panel is not drawn,
    /// because OnGUI treats the two as exclusive branches.
    /// </summary>
    private bool yazbozEkrani = false;
    
    public loadingscreen LoadingScreen;
    public LocalizationManager lm;

    public AudioSource butonSes;
    public AudioSource yazbozButton;
    // Use this for initialization
    void Start()
    {
        sH = Screen.height;
        sW = Screen.width;
        // Example with sH=1080 and sW=1920: the bottom label sits at x=960-154=806 and
        // y=540+154=694, with a width of about 308.6 and a height of 54.
        p1Rect = new Rect(sW / 2 - sH / 7, sH / 2 + sH / 7, sH / 3.5f, sH / 20);
        p2Rect = new Rect(0, 0, sH / 3.5f, sH / 20);
        p3Rect = new Rect(sW / 2 - sH / 7, 0, sH / 3.5f, sH / 20);
        p4Rect = new Rect(0, 0, sH / 3.5f, sH / 20);

        // A square of side sH/12 placed right of centre; with the example size it is 90 pixels
        // wide at x of about 1495.
        kozTipiRect = new Rect(sW / 2 + (sW / 7) * 1.95f, sH / 2 + sH / 12 / 2, sH / 12, sH / 12);

        yazbozRect = new Rect(sW - sH / 12 - sH / 100, sH / 100, sH / 12, sH / 12);
        yazbozScrollRect = new Rect(sW / 2 - (sW / 2.8f), (sH / 2 - sH / 3.6f), sW / 1.4f, sH / 1.9f);
        yazbozTitleRect = new Rect(0, 0, sW / 1.4f, sH / 30f);
        ayarBackButtonRect = new Rect(sH / 100, sH / 100, sH / 12, sH / 12);
        exitGameBoxRect = new Rect(sW / 4, sH / 2 - sH / 10, sW / 2, sH / 10);
		// These font sizes are written into the shared skin assets and scale with height; at
		// sH=1080 the exit box text is 27 and the green buttons are 21.
		exitGameScreenkin.box.fontSize = sH / 40;
		greenButtonSkin.button.fontSize = sH / 50;
        yesButtonRect = new Rect(sW / 4, sH / 2 - sH / 28, sH / 10, sH / 30);
        noButtonRect = new Rect(sW / 4 + sW / 2 - sH / 10, sH / 2 - sH / 28, sH / 10, sH / 30);
        // The winner panel rectangles are relative to the scroll view, which is sW/1.4 by sH/1.9,
        // so the restart and menu buttons sit in its bottom-left and bottom-right corners.
        oyunuKazananLabelRect = new Rect(0, 0, sW / 1.4f, sH / 1.9f);
        oyunBitisYenidenRect = new Rect(0, sH / 1.9f - sH / 20, sH / 10, sH / 20);
        oyunBitisMenuRect = new Rect(sW / 1.4f - sH / 10, sH / 1.9f - sH / 20, sH / 10, sH / 20);
        yazbozEkranSkin.box.fontSize = sW / 25;
		yazbozEkranSkin.label.fontSize = sH / 70;
		oyunBitisSkin.label.fontSize = sH / 20;
		oyunBitisSkin.button.fontSize = sH / 50;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey reports true on every frame while the key is held, so the dialog reopens until
        // Escape is released.
        if (Input.GetKey(KeyCode.Escape))
        {
            gameScreenController.exitGameBool = true;
        }
        // In the partner modes eslerOyun and eslerOyun2, only two labels are built, each showing a
        // team score.
        if (gameScreenController.oyunTipi != OyunTipi.eslerOyun && gameScreenController.oyunTipi != OyunTipi.eslerOyun2)
        {
            p1name = lm.instance.GetWord("oyuncu1") + " | <color=#00ffffff>" + gameScreenController.p1Puan + "</color>";
            p2name = lm.instance.GetWord("oyuncu2") + " | <color=#00ffffff>" + gameScreenController.p2Puan + "</color>";
            p3name = lm.instance.GetWord("oyuncu3") + " | <color=#00ffffff>" + gameScreenController.p3Puan + "</color>";
            p4name = lm.instance.GetWord("oyuncu4") + " | <color=#00ffffff>" + gameScreenController.p4Puan + "</color>";
        }
        else
        {
            // Team totals: seats 1 and 3 are summed, and so are seats 2 and 4; p3name and p4name
            // keep their old values and are not drawn in these modes.
            p1name = lm.instance.GetWord("oyuncu1") + " | <color=#00ffffff>" + (gameScreenController.p1Puan + gameScreenController.p3Puan) + "</color>";
            p2name = lm.instance.GetWord("oyuncu2") + " | <color=#00ffffff>" + (gameScreenController.p2Puan + gameScreenController.p4Puan) + "</color>";
        }

        // Marks the bid winner's label with the bid in bold red; the strings are rebuilt above
        // every frame, so this append never accumulates.
        if (gameScreenController.ihaleSayisi != 0)
        {
            // For oyunTipi values at or above eslerOyun in the enum order, seat 2 is shown on
            // player 1's label and seat 3 on player 2's, matching the team labels.
            if (gameScreenController.ihaleKazananSira == 0 || (gameScreenController.ihaleKazananSira == 2 && gameScreenController.oyunTipi >= OyunTipi.eslerOyun))
            {
                p1name = p1name + " / " + "<b><color=#ff0000ff>" + gameScreenController.ihaleSayisi + "</color></b>";
            }
            else if (gameScreenController.ihaleKazananSira == 1 || (gameScreenController.ihaleKazananSira == 3 && gameScreenController.oyunTipi >= OyunTipi.eslerOyun))
            {
                p2name = p2name + " / " + "<b><color=#ff0000ff>" + gameScreenController.ihaleSayisi + "</color></b>";

            }
            else if (gameScreenController.ihaleKazananSira == 2)
            {
                p3name = p3name + " / " + "<b><color=#ff0000ff>" + gameScreenController.ihaleSayisi + "</color></b>";
            }
            else if (gameScreenController.ihaleKazananSira == 3)
            {
                p4name = p4name + " / " + "<b><color=#ff0000ff>" + gameScreenController.ihaleSayisi + "</color></b>";

            }
        }
    }

    public void OnGUI()
    {
        // Nothing is drawn while LoadingScreen holds a pending asynchronous load.
        if(LoadingScreen.async == null)
        {

            GUI.skin = oyunIciSkin;
            oyunIciSkin.label.fontSize = sH / 40;
            GUI.Label(p1Rect, p1name);
            // In dortOyun, the third player's label is drawn in the rotated left slot, and no top
            // label is drawn.
            if (gameScreenController.oyunTipi == OyunTipi.dortOyun)
            {
                Matrix4x4 matrixP4 = Matrix4x4.identity;
                // Translates to (sH/20, sH/4.5) and rotates a quarter turn about z; p4Rect sits at
                // the origin, so the label starts at that point. The matrix is reset afterwards so
                // that later controls are not rotated.
                matrixP4.SetTRS(new Vector3((sH / 20), (sH / 4.5f)), Quaternion.Euler(0, 0, 90), new Vector3(1, 1, 1));
                GUI.matrix = matrixP4;
                GUI.Label(p4Rect, p3name);
                GUI.matrix = Matrix4x4.identity;
            }
            else if (gameScreenController.oyunTipi != OyunTipi.eslerOyun && gameScreenController.oyunTipi != OyunTipi.eslerOyun2)
            {

                GUI.Label(p3Rect, p3name);

                Matrix4x4 matrixP4 = Matrix4x4.identity;
                matrixP4.SetTRS(new Vector3((sH / 20), (sH / 4.5f)), Quaternion.Euler(0, 0, 90), new Vector3(1, 1, 1));
                GUI.matrix = matrixP4;
                GUI.Label(p4Rect, p4name);
                GUI.matrix = Matrix4x4.identity;
            }

            Matrix4x4 matrixP2 = Matrix4x4.identity;
            // Player 2's label is placed at the right edge, halfway down, and rotated the other
            // way (-90 degrees).
            matrixP2.SetTRS(new Vector3((sW - sH / 20), (sH / 2)), Quaternion.Euler(0, 0, -90), new Vector3(1, 1, 1));
            GUI.matrix = matrixP2;
            GUI.Label(p2Rect, p2name);
            GUI.matrix = Matrix4x4.identity;
            // A value of -1 means no trump has been chosen, so nothing is drawn; for 0–3 the
            // button serves only as a suit icon, and its click result is ignored.
            if (gameScreenController.secilenKozTipiNo == -1)
            {

            }
            else if (gameScreenController.secilenKozTipiNo == 0)
            {
                GUI.skin = karoSkin;
                GUI.Button(kozTipiRect, "");
            }
            else if (gameScreenController.secilenKozTipiNo == 1)
            {
                GUI.skin = kupaSkin;
                GUI.Button(kozTipiRect, "");
            }
            else if (gameScreenController.secilenKozTipiNo == 2)
            {
                GUI.skin = macaSkin;
                GUI.Button(kozTipiRect, "");
            }
            else if (gameScreenController.secilenKozTipiNo == 3)
            {
                GUI.skin = sinekSkin;
                GUI.Button(kozTipiRect, "");
            }


            GUI.skin = backButtonSkin;
            if (GUI.Button(ayarBackButtonRect, ""))
            {
                butonSes.Play();
                gameScreenController.exitGameBool = true;
            }
            if (gameScreenController.exitGameBool)
            {
                GUI.skin = backButtonSkin;
                // Two boxes are layered on the same rectangle: the back-button skin's box serves
                // as the backdrop, and the exit skin's box holds the prompt text.
                GUI.Box(exitGameBoxRect, "");
                GUI.skin = exitGameScreenkin;
                GUI.Box(exitGameBoxRect, lm.instance.GetWord("cikis") + "\n");
                GUI.skin = greenButtonSkin;
                // Yes clears the flag and hands over to LoadingScreen.openGameScreen; No only
                // clears the flag, which closes the dialog.
                if (GUI.Button(yesButtonRect, lm.instance.GetWord("evet")))
                {
                    butonSes.Play();
                    gameScreenController.exitGameBool = false;
                    LoadingScreen.openGameScreen("");
                }
                else if (GUI.Button(noButtonRect, lm.instance.GetWord("hayir")))
                {
                    butonSes.Play();
                    gameScreenController.exitGameBool = false;
                }
            }
            else
            {
                // The score-sheet button is hidden while either bidding screen flag on ihaleGUI is
                // set.
                if (!ihaleGUI.ihaleSayisiScreenBool && !ihaleGUI.ihaleKozTipiScreenBool)
                {
                    GUI.skin = yazbozEkranSkin;
                    if (GUI.Button(yazbozRect, ""))
                    {
                        yazbozButton.Play();
                        yazbozEkrani = !yazbozEkrani;
                        // Totals are recomputed on every click, including the click that closes
                        // the sheet.
                        oyuncuPuanHesaplama();
                    }
                }

                if (yazbozEkrani)
                {
                    GUI.skin = yazbozEkranSkin;
                    // The content height is sH/30 per row; with 5 rounds, textHeight is 6, which
                    // gives 6*36=216 pixels at sH=1080.
                    scrollPosition = GUI.BeginScrollView(yazbozScrollRect, scrollPosition, new Rect(0, 0, sW / 1.5f, sH / 30 * textHeight));
                    GUI.Box(yazbozTitleRect, lm.instance.GetWord("yazbozEkrani"));
                    if (gameScreenController.oyunTipi != OyunTipi.eslerOyun && gameScreenController.oyunTipi != OyunTipi.eslerOyun2)
                    {
                        // Columns start below the title row; each is a quarter of sW/1.5 wide and
                        // tall enough for every row plus the total line.
                        GUI.Label(new Rect(0, sH / 30f, (sW / 1.5f / 4), sH / 30 * textHeight + sH / 30 * 2), p1yazboz);
                        GUI.Label(new Rect(sW / 1.5f / 4, sH / 30f, (sW / 1.5f / 4), sH / 30 * textHeight + sH / 30 * 2), p2yazboz);
                        GUI.Label(new Rect(sW / 1.5f / 4 * 2, sH / 30f, (sW / 1.5f / 4), sH / 30 * textHeight + sH / 30 * 2), p3yazboz);
                    }
                    else
                    {
                        GUI.Label(new Rect(0, sH / 30f, (sW / 1.5f / 2), sH / 30 * textHeight + sH / 30 * 2), p1yazboz);
                        GUI.Label(new Rect((sW / 1.5f / 2), sH / 30f, (sW / 1.5f / 2), sH / 30 * textHeight + sH / 30 * 2), p2yazboz);
                    }
                    // The fourth column is drawn only in modes other than dortOyun and the two
                    // partner modes.
                    if (gameScreenController.oyunTipi != OyunTipi.dortOyun && gameScreenController.oyunTipi != OyunTipi.eslerOyun && gameScreenController.oyunTipi != OyunTipi.eslerOyun2)
                    {
                        GUI.Label(new Rect(sW / 1.5f / 4 * 3, sH / 30f, (sW / 1.5f / 4), sH / 30 * textHeight + sH / 30 * 2), p4yazboz);
                    }
                    GUI.EndScrollView();

                }
                else if (gameScreenController.oyunBitis)
                {
                    // The winner panel appears only when the game has ended and the score sheet is
                    // closed.
                    GUI.skin = yazbozEkranSkin;
                    scrollPosition = GUI.BeginScrollView(yazbozScrollRect, scrollPosition, new Rect(0, 0, sW / 1.5f, sH / 30 * textHeight));
                    GUI.Box(yazbozTitleRect, lm.instance.GetWord("kazanan"));
                    GUI.skin = oyunBitisSkin;
                    // Shows the name and total from the most recent oyuncuPuanHesaplama call; in
                    // this class, that call runs when the score-sheet button is pressed.
                    GUI.Label(oyunuKazananLabelRect, enYuksekPuanAlan + " \n\n<color=black>" + enYuksekPuan + "</color>");
                    if (GUI.Button(oyunBitisYenidenRect, lm.instance.GetWord("yeniden")))
                    {
                        butonSes.Play();
                        gameScreenController.exitGameBool = false;
                        LoadingScreen.openGameScreen("GameScreen");
                    }
                    if (GUI.Button(oyunBitisMenuRect, lm.instance.GetWord("menu")))
                    {
                        butonSes.Play();
                        // Menu does not leave the scene directly; it raises exitGameBool, so the
                        // next frame shows the exit dialog, whose Yes button performs the load.
                        gameScreenController.exitGameBool = true;
                    }

                    GUI.EndScrollView();
                }
            }
        }
    }
    public void oyuncuPuanHesaplama()
    {
        // The round count is taken from player 1's list, and the other three lists are indexed
        // with the same count, so each must hold at least that many entries or indexing throws.
        count = gameScreenController.p1Toplama.Count;
        // Resetting to int.MinValue lets any total win, even when all four totals are negative.
        enYuksekPuan = int.MinValue;
        textHeight = count + 1;
        // In partner modes, the first two column headers name both team members.
        if (gameScreenController.oyunTipi == OyunTipi.eslerOyun || gameScreenController.oyunTipi == OyunTipi.eslerOyun2)
        {
            p2yazboz = lm.instance.GetWord("oyuncu2") + " + " + lm.instance.GetWord("oyuncu4");
            p1yazboz = lm.instance.GetWord("oyuncu1") + " + " + lm.instance.GetWord("oyuncu3");
        }
        else
        {
            p2yazboz = lm.instance.GetWord("oyuncu2");
            p1yazboz = lm.instance.GetWord("oyuncu1");
        }
        p1Toplam = 0;
        for (int i = 0; i < count; i++)
        {
            // Round rows are numbered from 0, for example "0. 15".
            p1yazboz = p1yazboz + "\n" + i +". " +gameScreenController.p1Toplama[i] ;
            p1Toplam = p1Toplam + gameScreenController.p1Toplama[i];
        }
        // The total line is added only when at least one round exists, so an empty list leaves
        // just the header.
        if (count > 0)
        {
            p1yazboz = p1yazboz + "\n\n<color=red>T. " + p1Toplam + "</color>";
        }

        p2Toplam = 0;
        for (int i = 0; i < count; i++)
        {
            p2yazboz = p2yazboz + "\n" + i + ". " + gameScreenController.p2Toplama[i];
            p2Toplam = p2Toplam + gameScreenController.p2Toplama[i];
        }
        if (count > 0)
        {
            p2yazboz = p2yazboz + "\n\n<color=red>T." + p2Toplam + "</color>";
        }

        p3yazboz = lm.instance.GetWord("oyuncu3");
        p3Toplam = 0;
        for (int i = 0; i < count; i++)
        {
            p3yazboz = p3yazboz + "\n" + i + ". " + gameScreenController.p3Toplama[i];
            p3Toplam = p3Toplam + gameScreenController.p3Toplama[i];
        }
        if (count > 0)
        {
            p3yazboz = p3yazboz + "\n\n<color=red>T. " + p3Toplam + "</color>";

        }
        p4yazboz = lm.instance.GetWord("oyuncu4");
        p4Toplam = 0;
        for (int i = 0; i < count; i++)
        {
            p4yazboz = p4yazboz + "\n" + i + ". " + gameScreenController.p4Toplama[i];
            p4Toplam = p4Toplam + gameScreenController.p4Toplama[i];
        }
        if (count > 0)
        {
            p4yazboz = p4yazboz + "\n" + "\n<color=red>T. " + p4Toplam + "</color>";
        }
        // The four individual seat totals are compared in seat order in every mode. Because the
        // comparison is a strict less-than, a tie keeps the earlier seat; for example, totals 10,
        // 25, 25, 5 choose player 2 with 25.
        for (int i = 0; i < 4; i++)
        {
            if (i == 0 && enYuksekPuan < p1Toplam)
            {
                enYuksekPuan = p1Toplam;
                enYuksekPuanAlan = lm.instance.GetWord("oyuncu1");
            }
            else if (i == 1 && enYuksekPuan < p2Toplam)
            {
                enYuksekPuan = p2Toplam;
                enYuksekPuanAlan = lm.instance.GetWord("oyuncu2");
            }
            else if (i == 2 && enYuksekPuan < p3Toplam)
            {
                enYuksekPuan = p3Toplam;
                enYuksekPuanAlan = lm.instance.GetWord("oyuncu3");
            }
            else if (i == 3 && enYuksekPuan < p4Toplam)
            {
                enYuksekPuan = p4Toplam;
                enYuksekPuanAlan = lm.instance.GetWord("oyuncu4");
            }
        }
    }
}
