// Stand-in for the two Unity scenes ("Menu" and "GameScreen"): their objects built in code,
// every public field of the game's scripts wired as the scenes would hold them. Blank art.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Engine.LoadScene calls this after emptying the scene list; any other name builds nothing and
    /// leaves an empty scene.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "Menu") Menu();
        else if (name == "GameScreen") GameScreen();
    }

    static void Menu()
    {
        var menu = new GameObject("MenuGUI").AddComponent<MenuGUI>();
        var lm = new GameObject("LocalizationManager").AddComponent<LocalizationManager>();
        Wire(menu);
        menu.lm = lm;
        // The menu's loading screen leads to GameScreen, and GameScreen's leads back to Menu.
        menu.LoadingScreen = Loading("GameScreen", lm);
    }

    static void GameScreen()
    {
        var controller = new GameObject("GameController");
        // The tag lets FindGameObjectWithTag("GameController") return this object.
        controller.tag = "GameController";
        // All five scripts share one object, so Wire adds every one of their AudioSources to it.
        var game = controller.AddComponent<GameScreenController>();
        var p1 = controller.AddComponent<player1Control>();
        var p2 = controller.AddComponent<player2Control>();
        var gui = controller.AddComponent<GameGUI>();
        var ihale = controller.AddComponent<ihaleGUI>();
        var lm = new GameObject("LocalizationManager").AddComponent<LocalizationManager>();
        var loading = Loading("Menu", lm);
        foreach (MonoBehaviour b in new MonoBehaviour[] { game, p1, p2, gui, ihale }) Wire(b);
        game.Reklam = new GameObject("reklam").AddComponent<reklam>();
        game.gameGUI = gui;
        // One controller is shared by every script that needs it, and one LocalizationManager and
        // loading screen are shared by both GUIs.
        p1.gameScreenController = p2.gameScreenController = gui.gameScreenController = ihale.gameScreenController = game;
        gui.lm = ihale.lm = lm;
        gui.LoadingScreen = ihale.LoadingScreen = loading;
        p1.player1YerPos = new GameObject("player1YerPos").transform;
        p2.player2YerPos = new GameObject("player2YerPos").transform;

        // the four places on the table where the buried-cards mode lays its face-down cards
        var yk = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            yk[i] = new GameObject("yk" + (i + 1)).transform;
            // Gives x = -1.5, -0.5, 0.5 and 1.5 at y = 0, one unit apart around the centre.
            yk[i].position = new Vector3(-1.5f + i, 0, 0);
        }
        game.yk1 = yk[0]; game.yk2 = yk[1]; game.yk3 = yk[2]; game.yk4 = yk[3];

        // This makes 52 cards, 4 prefixes × 13 values, named such as "a2" or "b910"; each gets a
        // sprite and a kartDokun tied to the controller.
        foreach (string suit in new[] { "a", "b", "c", "d" })
            foreach (int value in new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 910, 911, 912, 913 })
            {
                var kart = new GameObject(suit + value);
                kart.tag = "Kart";
                // At x = -10 the card is past ShownCards' |x| ≤ 8.89, so it is not listed until
                // moved.
                kart.transform.position = new Vector3(-10, 0, 0);    // the deck waits off the screen on the left, where player 4 sits
                kart.AddComponent<SpriteRenderer>();
                kart.AddComponent<kartDokun>().gameScreenController = game;
            }
        for (int i = 0; i < 4; i++)
        {
            var kapali = new GameObject("yerdekiKapali" + i);
            kapali.AddComponent<SpriteRenderer>();
            // At y = 7 it lies beyond ShownCards' |y| ≤ 5 limit; these four get no script.
            kapali.transform.position = new Vector3(0, 7, 0);    // off the table, above the screen
        }

        // Creates one score plate per player, named after its enum value, with its RectTransform
        // stored in mTransform.
        foreach (var tip in new[] { pSkorPosBackground.Kacinci.p1Skor, pSkorPosBackground.Kacinci.p2Skor, pSkorPosBackground.Kacinci.p3Skor, pSkorPosBackground.Kacinci.p4Skor })
        {
            var plate = new GameObject(tip.ToString());
            var skor = plate.AddComponent<pSkorPosBackground>();
            skor.Tip = tip;
            skor.mTransform = plate.AddComponent<RectTransform>();
        }
        var solda = new GameObject("soldakiBasPos").AddComponent<soldakiBasPos>();
        solda.Tip = soldakiBasPos.Kacinci.arka;
        solda.gameScreenController = game;
    }

    /// <summary>
    /// The text child carries a GUIText and the background is a bare object; the level name is the
    /// scene the screen goes to.
    /// </summary>
    static loadingscreen Loading(string level, LocalizationManager lm)
    {
        var loading = new GameObject("loadingscreen").AddComponent<loadingscreen>();
        loading.LevelToLoad = level;
        loading.background = new GameObject("background");
        loading.text = new GameObject("text");
        loading.text.AddComponent<GUIText>();
        loading.lm = lm;
        return loading;
    }

    // Every GUISkin a new skin named after its field, every AudioSource a source of its own.
    static void Wire(MonoBehaviour b)
    {
        // Only public instance fields of these two types are set, by reflection; fields of every
        // other type stay as the script left them.
        foreach (var f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.FieldType == typeof(GUISkin)) f.SetValue(b, new GUISkin { name = f.Name });
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(b, b.gameObject.AddComponent<AudioSource>());
        }
    }
}
