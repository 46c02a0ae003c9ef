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
        Assert.Equal(1, PlayerPrefs.GetFloat("oyunTipi"));
        Assert.Equal(52, s.gsc.kartlar.Count);
        var el = s.gsc.p1eldekiList.Select(s.KartAdi).ToList();
        Assert.Equal(13, el.Count);
        Assert.Equal(el, Host.ShownCards().Select(k => k.name).Where(el.Contains).ToList());
        Assert.Equal(el.OrderBy(k => "acbd".IndexOf(k[0])).ToList(), el);
        Assert.True(ihaleGUI.ihaleSayisiScreenBool);
        Assert.Equal(0, Engine.errorCount);
    }
}
