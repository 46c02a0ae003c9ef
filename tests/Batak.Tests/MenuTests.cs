/*
 * Checks the menu and settings screens through the host: labels in the language set by LANG,
 * starting a game type and the deal that follows, slider settings saved in PlayerPrefs and used by
 * the next game, and the loading screen. Buttons and sliders are addressed by their index in the
 * last GUI pass, so click and slide numbers follow the order in which each screen draws its
 * controls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Theory]
    [InlineData("en_US.UTF-8", "BATAK", "Play", "Settings")]
    [InlineData("tr_TR.UTF-8", "BATAK", "Oyna", "Ayarlar")]
    public void AnaMenuSecilenDildeGosterilir(string lang, string baslik, string oyna, string ayarlar)
    {
        // The menu draws three labels and two buttons.
        var s = new Sahne(lang: lang);
        var etiketler = GUI.lastPass.Where(c => c.kind == "Label").Select(c => c.text).ToList();
        Assert.Equal(new[] { baslik, oyna, ayarlar }, etiketler);
        Assert.Equal(2, GUI.lastPass.Count(c => c.kind == "Button"));
    }

    [Fact]
    public void OyunTipiSecilinceOyunEkraniAcilirVeKartlarDagitilir()
    {
        var s = Sahne.Oyun(1);
        Assert.Equal("GameScreen", Engine.sceneName);
        // Sahne.Oyun(1) clicks button 6, and the type is saved as 1.
        Assert.Equal(1, PlayerPrefs.GetFloat("oyunTipi"));
        Assert.Equal(52, s.gsc.kartlar.Count);
        var el = s.gsc.p1eldekiList.Select(s.KartAdi).ToList();
        Assert.Equal(13, el.Count);
        // p1's hand list is in the order shown on screen and is grouped by suit in the order a, c,
        // b, d.
        Assert.Equal(el, Host.ShownCards().Select(k => k.name).Where(el.Contains).ToList());
        Assert.Equal(el.OrderBy(k => "acbd".IndexOf(k[0])).ToList(), el);
        var g = s.gsc;
        // All 52 cards go out once across the four hands, and only p1's are drawn.
        Assert.Equal(52, g.p1eldekiList.Concat(g.p2eldekiList).Concat(g.p3eldekiList).Concat(g.p4eldekiList).Distinct().Count());
        Assert.All(g.p2eldekiList.Concat(g.p3eldekiList).Concat(g.p4eldekiList), k => Assert.False(g.kartlar[(int)k].GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(7, g.p1eldekiList.Count(k => g.kartlar[(int)k].transform.position.y > -3));
        Assert.True(ihaleGUI.ihaleSayisiScreenBool);
        Assert.Equal(0, Engine.errorCount);
    }
}

public class AyarTests
{
    [Fact]
    public void AyarlarKaydedilirVeOyundaKullanilir()
    {
        var s = new Sahne();
        // Clearing PlayerPrefs and creating a new Host writes the first-start values 5, 100 and 5.
        PlayerPrefs.DeleteAll();
        s.host = new Host();
        Assert.Equal(new[] { 5f, 100f, 5f }, new[] { PlayerPrefs.GetFloat("oyunSayisi"), PlayerPrefs.GetFloat("sesSeviye"), PlayerPrefs.GetFloat("oyunHizi") });
        s.Do("click 5");
        Assert.Equal(new[] { "Number of Games : 5", "Volume : 100", "Game Speed : 5" }, GUI.lastPass.Where(c => c.text.Contains(" : ")).Select(c => c.text));
        // slide i v moves the slider at pass index i; HorizontalSlider clamps 12 down to the speed
        // slider's top value of 9, and volume 40 becomes AudioListener.volume 0.4.
        s.Do("slide 5 2");
        s.Do("slide 7 40");
        s.Do("slide 9 12");
        Assert.Equal(new[] { 2f, 40f, 9f }, new[] { PlayerPrefs.GetFloat("oyunSayisi"), PlayerPrefs.GetFloat("sesSeviye"), PlayerPrefs.GetFloat("oyunHizi") });
        Assert.Equal(0.4f, AudioListener.volume, 3);
        // Button 3 leaves settings; the next clicks are Play and then game type 0.
        s.Do("click 3");
        Assert.Contains(GUI.lastPass, c => c.text == "Play");
        s.Do("click 3");
        s.Do("click 4");
        Assert.Equal(2, s.gsc.oyunSayisi);
        Assert.Equal(9, s.gsc.oyunHizi);
        // a new start applies the saved volume without touching the slider
        AudioListener.volume = 1;
        s.host = new Host();
        Assert.Equal(0.4f, AudioListener.volume, 3);
    }

    [Fact]
    public void OyunTipiKaydedilirYuklemeEkraniGosterilir()
    {
        // In Turkish, choosing type 2 (button 8) saves it, shows 'Yükleniyor...' at size 24 and
        // loads GameScreen with that type.
        var s = new Sahne(lang: "tr_TR.UTF-8");
        s.Do("click 3");
        s.Do("click 2");
        Assert.Contains(GUI.lastPass, c => c.text == "Oyna");
        s.Do("click 3");
        var yukleme = GameObject.Find("loadingscreen").GetComponent<loadingscreen>();
        s.Do("click 8");
        Assert.Equal(2, PlayerPrefs.GetFloat("oyunTipi"));
        Assert.True(yukleme.background.activeSelf && yukleme.text.activeSelf);
        Assert.Equal("Yükleniyor...", yukleme.text.GetComponent<GUIText>().text);
        Assert.Equal(24, yukleme.text.GetComponent<GUIText>().fontSize);
        Assert.Equal("GameScreen", Engine.sceneName);
        Assert.Equal(2, s.gsc.oyunTipi);
    }
}
