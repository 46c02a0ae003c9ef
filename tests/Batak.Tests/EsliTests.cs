/*
 * Drives the two partner game types through the Sahne helper and checks what they show on screen:
 * which partner's hand is face up after the bid, the team totals on the player labels, and, in
 * type 4, that the player also taps the partner's cards. Whether a card is visible is read from
 * the SpriteRenderer of its entry in kartlar, which the hand lists index by float value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Partner games: 3 (computer partner) and 4 (you also play your partner's cards).
public class EsliTests
{
    /// <summary>
    /// True when every card of the hand is drawn; an empty hand also gives true, because All holds
    /// for no elements.
    /// </summary>
    static bool Acik(GameScreenController g, System.Collections.Generic.List<float> el)
    {
        return el.All(k => g.kartlar[(int)k].GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void EsinKartlariAcilirTakimPuaniGosterilir()
    {
        var s = Sahne.Oyun(3);
        var g = s.gsc;
        // Partner bids run from 7 to 15 on the ihaleScreenSkin buttons, while game type 0 in
        // OyunTests offers 5 to 13.
        Assert.Equal(new[] { "7", "8", "9", "10", "11", "12", "13", "14", "15", "Pass" }, GUI.lastPass.Where(c => c.skin == "ihaleScreenSkin").Select(c => c.text));
        s.IhaleKazan("15");
        Assert.True(Acik(g, g.p3eldekiList));
        Assert.False(Acik(g, g.p4eldekiList));
        Assert.All(g.p3eldekiList, k => Assert.True(g.kartlar[(int)k].transform.position.y > 3));
        s.Oyna(g.p1eldekiList);
        var etiketler = GUI.lastPass.Where(c => c.text.StartsWith("Player")).Select(c => c.text).ToList();
        // Labels add partners' trick counts (p1+p3 and p2+p4), and only the bidding team's label
        // carries the red contract.
        Assert.Equal(new[] { "Player 1 | <color=#00ffffff>" + (g.p1Puan + g.p3Puan) + "</color> / <b><color=#ff0000ff>15</color></b>", "Player 2 | <color=#00ffffff>" + (g.p2Puan + g.p4Puan) + "</color>" }, etiketler);
        // After one trick exactly one point has been given out.
        Assert.Equal(1, g.p1Puan + g.p2Puan + g.p3Puan + g.p4Puan);

        // With seed 2 passing leaves index 1 as the winner, and then p4's hand is shown instead of
        // p3's.
        s = Sahne.Oyun(3, seed: 2);
        g = s.gsc;
        s.Click("Pass");
        Assert.Equal(1, g.ihaleKazananSira);
        Assert.True(Acik(g, g.p4eldekiList));
        Assert.False(Acik(g, g.p3eldekiList));

        // a forced bid that falls to player 3 shows on its team's label
        s = Sahne.Oyun(3, seed: 1);
        // Once the counter is set by hand, Pass gives the bid to index 2 at 7, and it shows on
        // Player 1's label because indexes 0 and 2 are one team.
        s.gsc.ihalePasKalmaSirasi = 2; // as after two forced bids
        s.Click("Pass");
        Assert.Equal(2, s.gsc.ihaleKazananSira);
        Assert.EndsWith("/ <b><color=#ff0000ff>7</color></b>", GUI.lastPass.Single(c => c.text.StartsWith("Player 1")).text);
    }

    [Fact]
    public void OyuncuEsininKartlariniDaOynar()
    {
        var s = Sahne.Oyun(4).IhaleKazan("15");
        var g = s.gsc;
                Assert.True(Acik(g, g.p3eldekiList));
        while (g.oyunSirasiKimde != 2) s.Oyna(g.p1eldekiList);
        Assert.True(g.p1Aktif);
        Assert.NotNull(s.Oyna(g.p3eldekiList));
        Assert.Equal(12, g.p3eldekiList.Count);
        Assert.Equal(0, Engine.errorCount);
    }

    [Fact]
    public void EsinElindeKozIleAcmaKuraliEsinLevelerineBakar()
    {
        var s = Sahne.Oyun(4).IhaleKazan("15");
        var g = s.gsc;
                var p1 = s.Bul<player1Control>();
        // The partner holds only trumps a2 and a5 and leads an empty table on its own turn, so any
        // card it plays is a trump lead.
        s.Durum(g.p3eldekiList, new[] { "a2", "a5" }, new string[0], "a", 2, 2);
        g.p1Aktif = true;
        // Only the player has a trick, and the lead is refused with the warning sound.
        g.p1Puan = 1;
        s.Do("tap a2");
        Assert.Equal(1, p1.kartSecilmezSound.playCount);
        g.p1Puan = 0;
        // Once the partner has a trick the same tap plays a2 with no new warning, so the rule
        // reads the tricks of the hand being played.
        g.p3Puan = 1;
        s.Do("tap a2");
        Assert.DoesNotContain(s.Kart("a2"), g.p3eldekiList);
        Assert.Equal(1, p1.kartSecilmezSound.playCount);
    }
}
