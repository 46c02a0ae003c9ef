/*
 * Covers game type 2, where three players get 16 cards each and the last four cards of dizi stay
 * on the table for the bid winner. A human winner taps four cards, buries them with a button and
 * takes the table cards, while a computer winner buries its four lowest. The human flow is checked
 * over two deals, and Engine.errorCount has to stay 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Gömmeli (game type 2): three players and the four buried cards.
public class GommeliTests
{
    /// <summary>
    /// The table cards are the entries of dizi from index 48 on, after 3 × 16 dealt cards.
    /// </summary>
    static float[] Yerdekiler(GameScreenController g) { return g.dizi.Skip(48).Select(k => (float)k).ToArray(); }

    [Fact]
    public void OyuncuDortKartGomerVeYerdekileriAlir()
    {
        var s = Sahne.Oyun(2, oyunSayisi: 2);
        var g = s.gsc;
        // p4 gets no cards and no Player 4 label is drawn.
        Assert.Equal(new[] { 16, 16, 16, 0 }, new[] { g.p1eldekiList.Count, g.p2eldekiList.Count, g.p3eldekiList.Count, g.p4eldekiList.Count });
        Assert.Equal(new[] { "7", "8", "9", "10", "11", "12", "13", "14", "15", "Pass" }, GUI.lastPass.Where(c => c.skin == "ihaleScreenSkin").Select(c => c.text));
        Assert.DoesNotContain(GUI.lastPass, c => c.text.StartsWith("Player 4"));
        for (int el = 0; el < 2; el++)
        {
            s.IhaleKazan("15");
            Assert.Contains(GUI.lastPass, c => c.text == "Choose the Cards");
            var ilk = g.kartlar[(int)g.p1eldekiList[0]];
            float y = ilk.transform.position.y;
            // The first tap raises a card by 0.5 and the second lowers it again, so gommeListe
            // ends empty.
            s.Do("tap " + ilk.name);
            Assert.Equal(y + 0.5f, ilk.transform.position.y, 3);
            s.Do("tap " + ilk.name);
            Assert.Equal(y, ilk.transform.position.y, 3);
            Assert.Empty(g.gommeListe);
            // Hand cards 1 to 4 are buried, which skips the card that was just toggled.
            var gomulen = g.p1eldekiList.Skip(1).Take(4).ToArray();
            foreach (var k in gomulen) s.Do("tap " + s.KartAdi(k));
            s.Click("Bury the Cards");
            Assert.True(g.GommeBitti);
            // The hand is back to 16: the four buried cards are gone and all four table cards are
            // now in it and shown.
            Assert.Equal(16, g.p1eldekiList.Count);
            Assert.Empty(gomulen.Intersect(g.p1eldekiList));
            Assert.Equal(Yerdekiler(g).OrderBy(k => k), g.p1eldekiList.Intersect(Yerdekiler(g)).OrderBy(k => k));
            Assert.All(g.p1eldekiList, k => Assert.Contains(g.kartlar[(int)k], Host.ShownCards()));
            // One card is played, then OyunuBitir bids 15 one step at a time until this deal's
            // total lands in p1Toplama.
            Assert.NotNull(s.Oyna(g.p1eldekiList));
            while (g.p1Toplama.Count == el) s.OyunuBitir(15, 1);
        }
        Assert.Equal(0, Engine.errorCount);
    }

    [Fact]
    public void ZorunluIhaleUcOyuncudaDoner()
    {
        var s = Sahne.Oyun(2, seed: 25);
        // After Pass the bid goes to index 0 at 7 and the trump choice opens.
        s.gsc.ihalePasKalmaSirasi = 3; // as after three forced bids
        s.Click("Pass");
        Assert.Equal(0, s.gsc.ihaleKazananSira);
        Assert.Equal(7, s.gsc.ihaleSayisi);
        Assert.True(ihaleGUI.ihaleKozTipiScreenBool);
    }

    [Fact]
    public void BilgisayarEnDusukDortKartiniGomer()
    {
        var s = Sahne.Oyun(2, seed: 1, oyunSayisi: 2);
        var g = s.gsc;
        // Index 0 is the human; el holds the live lists and once holds copies made before bidding.
        var el = new[] { null, g.p2eldekiList, g.p3eldekiList };
        var once = new[] { null, g.p2eldekiList.ToList(), g.p3eldekiList.ToList() };
        s.Click("Pass");
        int k = g.ihaleKazananSira;
        Assert.NotEqual(0, k);
        // The number after the suit letter orders the cards when the four lowest are chosen.
        int Deger(float kart) { return int.Parse(s.KartAdi(kart).Substring(1)); }
        var enDusuk = once[k].OrderBy(Deger).Take(4);
        var beklenen = once[k].Except(enDusuk).Concat(Yerdekiler(g)).ToList();
        // A card the computer already led sits on the table, so table cards from the expected hand
        // are counted along with the hand.
        Assert.Equal(beklenen.OrderBy(x => x), el[k].Concat(g.yerdekiListKartList.Where(beklenen.Contains)).OrderBy(x => x));
        Assert.True(g.GommeBitti);
        Assert.All(el[k], x => Assert.True(g.kartlar[(int)x].activeSelf));
        // Bid 0 means passing; within 20 steps one round total exists and the human's new hand is
        // face up.
        s.OyunuBitir(0, 20);
        Assert.Single(g.p1Toplama);
        Assert.All(g.p1eldekiList, x => Assert.True(g.kartlar[(int)x].GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(0, Engine.errorCount);
    }
}
