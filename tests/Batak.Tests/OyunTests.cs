/*
 * Exercises one round of game types 0 and 1 through the host: bidding against computer players,
 * choosing trump, the rules that refuse a tapped card, how a trick's taker is found, and the card
 * a computer throws. Rule tests place exact cards with Sahne.Durum, then tap a card or let the
 * host settle, and read a refusal from the warning sound's play count and the hand list. Card
 * names are a suit letter a to d followed by a number.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A round of klasik ihale and koz maça: bidding, trump, playing by the rules, the computer players, tricks.
public class OyunTests
{
    [Fact]
    public void IhaleGecilinceEkranGeriGelirVeKazananGosterilir()
    {
        var s = Sahne.Oyun(0, seed: 3);
        var sayilar = GUI.lastPass.Where(c => c.skin == "ihaleScreenSkin").Select(c => c.text).ToArray();
        Assert.Equal(new[] { "5", "6", "7", "8", "9", "10", "11", "12", "13", "Pass" }, sayilar);
        s.Click("5");
        // After a bid of 5 the screen comes back with a computer holding a higher bid.
        Assert.True(s.gsc.ihaleKazananSira != 0 && s.gsc.ihaleSayisi > 5);
        Assert.True(ihaleGUI.ihaleSayisiScreenBool);
        int ihale = s.gsc.ihaleSayisi;
        // Bids at or below the current one show as X, so a current bid of 8 gives four X buttons
        // (5 to 8).
        Assert.Equal(Enumerable.Repeat("X", ihale - 4), GUI.lastPass.Where(c => c.skin.StartsWith("ihale")).Select(c => c.text).Take(ihale - 4));
        // Clicking an X leaves the bid unchanged and the screen open.
        s.Do("click " + s.Index("X"));
        Assert.Equal(ihale, s.gsc.ihaleSayisi);
        Assert.True(ihaleGUI.ihaleSayisiScreenBool);
        s.Click("Pass");
        Assert.EndsWith("<b><color=#ff0000ff>" + ihale + "</color></b>", GUI.lastPass.Single(c => c.text.StartsWith("Player " + (s.gsc.ihaleKazananSira + 1))).text);
        // p1 still holds 13 while each computer holds 12, so play has come round to the player.
        Assert.Equal(new[] { 13, 12, 12, 12 }, new[] { s.gsc.p1eldekiList.Count, s.gsc.p2eldekiList.Count, s.gsc.p3eldekiList.Count, s.gsc.p4eldekiList.Count });
    }

    [Fact]
    public void KazananKozuSecer()
    {
        var s = Sahne.Oyun(0);
        s.Click("13");
        Assert.True(ihaleGUI.ihaleKozTipiScreenBool);
        // KupaSkin sets trump b and the trump icon switches to kupaSkin; the player then leads.
        s.Do("click " + s.Index("", "KupaSkin"));
        Assert.Equal("b", s.gsc.secilenKozTipi);
        Assert.Contains(GUI.lastPass, c => c.skin == "kupaSkin");
        Assert.True(s.gsc.p1Aktif);

        // Game type 1 fixes trump c without a choice screen.
        s = Sahne.Oyun(1);
        s.Click("13");
        Assert.False(ihaleGUI.ihaleKozTipiScreenBool);
        Assert.Equal("c", s.gsc.secilenKozTipi);
        Assert.Contains(GUI.lastPass, c => c.skin == "macaSkin");

        s = Sahne.Oyun(0, seed: 3);
        s.Click("Pass");
        var g = s.gsc;
        var el = new[] { g.p2eldekiList, g.p3eldekiList, g.p4eldekiList }[g.ihaleKazananSira - 1];
        // A suit's strength is the sum of its numbers mod 900, so a910 adds 10 and a5 adds 5; ties
        // go to the first suit in abcd because OrderByDescending keeps order.
        int Toplam(string tip) { return el.Select(s.KartAdi).Where(k => k[0] == tip[0]).Sum(k => int.Parse(k.Substring(1)) % 900); }
        var kuvvetli = "abcd".OrderByDescending(t => Toplam("" + t)).First();
        Assert.Equal("" + kuvvetli, g.secilenKozTipi);
    }

    [Fact]
    public void KuralDisiKartReddedilirUygunKartAtilir()
    {
        var s = Sahne.Oyun(0).IhaleKazan("13");
                var g = s.gsc;
        var p1 = s.Bul<player1Control>();

        // A refused card stays in the hand and the warning sound plays again.
        void Reddedilir(string ad)
        {
            int once = p1.kartSecilmezSound.playCount;
            s.Do("tap " + ad);
            Assert.True(p1.kartSecilmezSound.playCount > once, ad);
            Assert.Contains(s.Kart(ad), g.p1eldekiList);
        }
        // no trump lead while no trick is taken
        s.Durum(g.p1eldekiList, new[] { "a2", "b5", "c7" }, new string[0], "a", 0, 0);
        Reddedilir("a2");
        // follow the led suit and beat its best card when you can
        s.Durum(g.p1eldekiList, new[] { "b5", "b910", "c7", "a3" }, new[] { "b8" }, "a", 3, 0);
        // Against a led b8, b5 is too low and c7 and a3 are not b, so only b910 can be played.
        foreach (var ad in new[] { "b5", "c7", "a3" }) Reddedilir(ad);
        // none of the led suit: a trump if there is one
        s.Durum(g.p1eldekiList, new[] { "a3", "c7" }, new[] { "b8" }, "a", 3, 0);
        Reddedilir("c7");
        // none of the led suit and a trump is down: a higher trump if there is one
        s.Durum(g.p1eldekiList, new[] { "a3", "a910", "c7" }, new[] { "b8", "a5" }, "a", 2, 0);
        // With a5 down, a3 is below it while a910 beats it.
        Reddedilir("a3");
        // a trump is down: the led suit, however low
        s.Durum(g.p1eldekiList, new[] { "b5", "c7" }, new[] { "b8", "a2" }, "a", 2, 0);
        Reddedilir("c7");
        // None of the refused taps played the card-thrown sound.
        Assert.Equal(0, p1.kartAtSound.playCount);

        var kart = g.kartlar[s.Kart("c7")];
        // Pressing a card fades it to alpha 0.1, and settling restores full alpha.
        Engine.Call(kart.GetComponent<kartDokun>(), "OnMouseDown");
        Assert.Equal(0.1f, kart.GetComponent<SpriteRenderer>().material.color.a, 3);
        s.host.Settle();
        Assert.Equal(1f, kart.GetComponent<SpriteRenderer>().material.color.a);

        // b5 follows suit even though the trump a2 is down; it leaves the hand, c7 moves to the
        // front, and its PlayerPrefs mark goes from 0 to 1.
        s.Do("tap b5");
        Assert.Equal(1, p1.kartAtSound.playCount);
        Assert.Equal(new float[] { s.Kart("c7") }, g.p1eldekiList.Take(1));
        Assert.Equal(1f, PlayerPrefs.GetFloat("b5"));
        Assert.Equal(0, Engine.errorCount);
    }

    [Fact]
    public void EnBuyukKozYoksaAcilanRenginEnBuyuguAlir()
    {
        var s = Sahne.Oyun(0);
        var g = s.gsc;
        // The trick is led by index 1 with trump a, and a2 is the third card, so index 3 takes it
        // and leads next.
        s.Durum(g.p2eldekiList, new string[0], new[] { "b5", "b912", "a2", "b913" }, "a", 1, 0);
        g.kagitlarKimdeToplanacak();
        Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { g.p1Puan, g.p2Puan, g.p3Puan, g.p4Puan });
        Assert.Equal(3, g.oyunSiraBasi);

        // With no trump down, b7 from index 3 is the best b; in the next trick b910, played by
        // index 0, beats it.
        s.Durum(g.p2eldekiList, new string[0], new[] { "b5", "c913", "b7", "b6" }, "a", 1, 0);
        g.kagitlarKimdeToplanacak();
        Assert.Equal(new[] { 0, 0, 0, 2 }, new[] { g.p1Puan, g.p2Puan, g.p3Puan, g.p4Puan });
        s.Durum(g.p2eldekiList, new string[0], new[] { "b5", "c913", "b7", "b910" }, "a", 1, 0);
        g.kagitlarKimdeToplanacak();
        Assert.Equal(1, g.p1Puan);
        Assert.Equal(0, g.oyunSiraBasi);
    }

    [Theory]
    [InlineData("b2 a912 a910", "a913", "d", "a910")]
    [InlineData("b7 b8 b912", "b5 b910", "a", "b912")]
    [InlineData("c5 b3 b910", "d7 b8", "b", "b3")]
    public void BilgisayarKuralaUygunKartAtar(string eldekiler, string yerdekiler, string koz, string atilan)
    {
        var s = Sahne.Oyun(0).IhaleKazan("13");
                var g = s.gsc;
        var yer = yerdekiler.Split(' ');
        // basi is chosen so that index 1 plays next: one table card gives (5-1)%4 = 0 and two give
        // 3.
        s.Durum(g.p2eldekiList, eldekiler.Split(' '), yer, koz, (5 - yer.Length) % 4, 1);
        // Table cards are removed from the other hands so that no card is in two places.
        foreach (var ad in yer) { g.p1eldekiList.Remove(s.Kart(ad)); g.p3eldekiList.Remove(s.Kart(ad)); g.p4eldekiList.Remove(s.Kart(ad)); }
        g.p1Aktif = false;
        g.playerOfflineAktif = true;
        s.host.Settle();
        // p2 keeps its hand in order minus one card; for example, with b5 and b910 down and trump
        // a, it has to beat b910 and throws b912.
        Assert.Equal(eldekiler.Split(' ').Where(ad => ad != atilan).Select(s.Kart).Select(k => (float)k), g.p2eldekiList);
    }

    [Fact]
    public void ElOynanirVeLeveKazanana_Gider()
    {
        var s = Sahne.Oyun(1, seed: 5);
        s.Click("Pass");
        var g = s.gsc;
        Assert.True(g.p1Aktif);
        int once = g.yerdekiListKartList.Count;
        // After one tapped card the whole trick is settled, one point is given and the played card
        // is hidden.
        string ad = s.Oyna(g.p1eldekiList);
        Assert.NotNull(ad);
        Assert.Equal(1, g.p1Puan + g.p2Puan + g.p3Puan + g.p4Puan);
        Assert.False(g.kartlar[s.Kart(ad)].activeSelf);
        Assert.Equal(12, g.p1eldekiList.Count);
        Assert.Equal(0, Engine.errorCount);
    }
}
