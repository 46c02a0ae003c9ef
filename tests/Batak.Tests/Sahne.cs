// The one test helper: starts the host (the Menu scene), goes into a game as a player would and runs its frames.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Sahne
{
    public Host host;

    public Sahne(int seed = 1, int oyunSayisi = 1, int hiz = 9, string lang = "en_US.UTF-8")
    {
        // The host reads LANG at start to choose the menu language.
        System.Environment.SetEnvironmentVariable("LANG", lang);
        PlayerPrefs.DeleteAll();
        // With ilkAyar set, the host keeps the values below; AyarTests deletes all prefs to see
        // the first-start defaults.
        PlayerPrefs.SetInt("ilkAyar", 1);
        PlayerPrefs.SetFloat("oyunSayisi", oyunSayisi);
        PlayerPrefs.SetFloat("sesSeviye", 100);
        PlayerPrefs.SetFloat("oyunHizi", hiz);
        // These flags are static and would carry over from the previous test.
        ihaleGUI.ihaleSayisiScreenBool = ihaleGUI.ihaleKozTipiScreenBool = false;
        // The seed fixes the deal, so a given seed always gives the same hands.
        UnityEngine.Random.InitState(seed);
        Engine.errorCount = 0;
        host = new Host();
    }

    // From the menu: Play, then the game type's button (0..4).
    public static Sahne Oyun(int oyunTipi, int seed = 1, int oyunSayisi = 1)
    {
        var s = new Sahne(seed, oyunSayisi);
        s.Do("click 3");
        // Game-type buttons are 4, 6, 8, 10 and 12, e.g. type 2 gives 8.
        s.Do("click " + (4 + 2 * oyunTipi));
        return s;
    }

    // Wins the bid with the number given and picks the first suit (KaroSkin, "a") as trump.
    public Sahne IhaleKazan(string ihale)
    {
        Click(ihale);
        Do("click " + Index("", "KaroSkin"));
        return this;
    }

    /// <summary>
    /// Looked up on each use because loading a scene replaces the controller.
    /// </summary>
    public GameScreenController gsc { get { return GameObject.FindGameObjectWithTag("GameController").GetComponent<GameScreenController>(); } }
    public T Bul<T>() where T : class { return GameObject.FindGameObjectWithTag("GameController").GetComponent<T>(); }

    public void Do(string command) { host.Command(command); }

    public int Index(string text, string skin = null)
    {
        // The index into the last GUI pass is what "click n" expects.
        var c = GUI.lastPass.FindIndex(g => g.kind == "Button" && g.text == text && (skin == null || g.skin == skin));
        Assert.True(c >= 0, "no button " + text + " " + skin + "\n" + host.Screen());
        return c;
    }

    public void Click(string text, string skin = null) { Do("click " + Index(text, skin)); }

    public string KartAdi(float kart) { return gsc.kartlar[(int)kart].name; }

    /// <summary>
    /// Gives -1 when no card has that name.
    /// </summary>
    public int Kart(string ad) { return gsc.kartlar.FindIndex(k => k.name == ad); }

    // Puts the named cards in a hand and on the table (the led card first), with the trump and whose turn it is.
    public void Durum(System.Collections.Generic.List<float> el, string[] eldekiler, string[] yerdekiler, string koz, int basi, int sira)
    {
        var g = gsc;
        el.Clear();
        g.yerdekiListKartList.Clear();
        // Resets each card's played flag to 0.
        foreach (string ad in eldekiler) { el.Add(Kart(ad)); PlayerPrefs.SetFloat(ad, 0); }
        foreach (string ad in yerdekiler) g.yerdekiListKartList.Add(Kart(ad));
        // Reactivates cards that earlier tricks deactivated.
        foreach (string ad in eldekiler.Concat(yerdekiler)) g.kartlar[Kart(ad)].SetActive(true);
        g.secilenKozTipi = koz;
        g.oyunSiraBasi = basi;
        g.oyunSirasiKimde = sira;
    }

    // Taps the hand's cards in order until one is taken; the name of the card played.
    public string Oyna(System.Collections.Generic.List<float> el)
    {
        foreach (string ad in el.Select(KartAdi).ToList())
        {
            Do("tap " + ad);
            // A refused tap leaves the card in the hand. Returns null when no card is taken.
            if (!el.Select(KartAdi).Contains(ad)) return ad;
        }
        return null;
    }

    // Picks the hand's first four cards and buries them.
    public void Gom()
    {
        // Relies on the order of p1eldekiList.
        foreach (string ad in gsc.p1eldekiList.Take(4).Select(KartAdi).ToList()) Do("tap " + ad);
        Click(Bul<GameGUI>().lm.GetWord("kartlariGom"));
    }

    // Bids Pass (or the bid given) and plays the player's cards until the game ends or the cap is hit.
    public void OyunuBitir(int ihale = 0, int tur = 400)
    {
        string once = "";
        // Stops after 5 steps with no change in the state string, so a stuck game cannot loop to
        // the cap.
        for (int i = 0, ayni = 0; i < tur && !gsc.oyunBitis && ayni < 5; i++)
        {
            string simdi = gsc.p1Toplama.Count + " " + gsc.p1eldekiList.Count + " " + gsc.p2eldekiList.Count + " " + gsc.yerdekiListKartList.Count + " " + gsc.gommeListe.Count;
            ayni = simdi == once ? ayni + 1 : 0;
            once = simdi;
            if (ihaleGUI.ihaleSayisiScreenBool) Click(ihale == 0 ? Bul<GameGUI>().lm.GetWord("pas") : "" + ihale);
            else if (ihaleGUI.ihaleKozTipiScreenBool) Do("click " + Index("", "KaroSkin"));
            else if (gsc.kartGommeBool && gsc.ihaleKazananSira == 0 && gsc.oyunTipi == OyunTipi.dortOyun) Gom();
            else if (gsc.p1Aktif && gsc.oyunTipi == OyunTipi.dortOyun && !gsc.GommeBitti && gsc.ihaleKazananSira == 0) host.Settle();
            else if (gsc.p1Aktif) Oyna(gsc.oyunSirasiKimde == 2 ? gsc.p3eldekiList : gsc.p1eldekiList);
            else host.Settle();
        }
    }
}
