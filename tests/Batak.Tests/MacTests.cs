/*
 * Plays whole rounds through Sahne and checks the bookkeeping around them: each player's round
 * totals in the Toplama lists, the winner screen and Again, the score sheet, and the leave dialog.
 * Some tests set scores and hands directly and then call kagitlarKimdeToplanacak or
 * oyuncuPuanHesaplama, so scoring is checked without playing a full round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Rounds, scoring, game end, the score sheet and leaving a game.
public class MacTests
{
    [Fact]
    public void IkiElSonundaOyunBiterKazananGosterilir()
    {
        var s = Sahne.Oyun(0, seed: 2, oyunSayisi: 2);
        s.OyunuBitir();
        var g = s.gsc;
        Assert.True(g.oyunBitis);
        // 30 frames after the end screen, exactly one ad request has been counted.
        for (int i = 0; i < 30; i++) Engine.RunFrame();
        Assert.Equal(1, g.Reklam.reklamIstekSayisi);
        Assert.Equal(2, g.p1Toplama.Count);
        var toplam = new[] { g.p1Toplama.Sum(), g.p2Toplama.Sum(), g.p3Toplama.Sum(), g.p4Toplama.Sum() };
        // IndexOf takes the first maximum, so on a tie the lower player number is expected.
        int kazanan = System.Array.IndexOf(toplam, toplam.Max()) + 1;
        Assert.Equal("Player " + kazanan + " \n\n<color=black>" + toplam.Max() + "</color>", GUI.lastPass.Single(c => c.skin == "oyunBitisSkin" && c.kind == "Label").text);
        // Again reloads GameScreen, and the new controller starts with no round totals.
        s.Click("Again");
        Assert.Equal("GameScreen", Engine.sceneName);
        Assert.Empty(s.gsc.p1Toplama);
        Assert.Equal(0, Engine.errorCount);
    }

    [Fact]
    public void YazBozHerElinPuaniniGosterir()
    {
        // With three rounds set, OyunuBitir takes one step per call until two totals exist, so the
        // third round is still in play.
        var s = Sahne.Oyun(0, seed: 4, oyunSayisi: 3);
        while (s.gsc.p1Toplama.Count < 2) s.OyunuBitir(tur: 1);
        s.Click("Pass");
        // The unlabelled yazbozEkranSkin button opens the score sheet and a second click closes
        // it.
        s.Do("click " + s.Index("", "yazbozEkranSkin"));
        var g = s.gsc;
        var sutunlar = GUI.lastPass.Where(c => c.kind == "Label" && c.text.StartsWith("Player ") && c.text.Contains("\n")).Select(c => c.text).ToList();
        Assert.Equal(4, sutunlar.Count);
        // Each column lists the rounds from 0 and then 'T.' with their sum, so rounds 3 and -5
        // would give T.-2.
        Assert.StartsWith("Player 2\n0. " + g.p2Toplama[0] + "\n1. " + g.p2Toplama[1] + "\n\n<color=red>T." + (g.p2Toplama[0] + g.p2Toplama[1]), sutunlar[1]);
        Assert.Contains(GUI.lastPass, c => c.kind == "Box" && c.text == "Score Sheet");
        s.Do("click " + s.Index("", "yazbozEkranSkin"));
        Assert.DoesNotContain(GUI.lastPass, c => c.text == "Score Sheet");
    }

    [Fact]
    public void CikisSorulurHayirDevamEvetMenuyeDoner()
    {
        var s = Sahne.Oyun(0, seed: 2);
        s.Click("Pass");
        // Escape and the back button both open the leave dialog, and No closes it.
        s.Do("key escape");
        var g = s.gsc;
        Assert.True(g.exitGameBool);
        Assert.Contains(GUI.lastPass, c => c.text == "Do you want to leave the game?\n");
        s.Click("No");
        Assert.False(g.exitGameBool);
        s.Do("click " + s.Index("", "backButtonSkin"));
        Assert.True(g.exitGameBool);
        // LANG is changed before Yes, so the menu reloads in Turkish and shows Oyna.
        System.Environment.SetEnvironmentVariable("LANG", "tr_TR.UTF-8");
        s.Click("Yes");
        Assert.Equal("Menu", Engine.sceneName);
        Assert.Contains(GUI.lastPass, c => c.text == "Oyna");
    }

    [Fact]
    public void ElSonuPuanlari()
    {
        var s = Sahne.Oyun(0, oyunSayisi: 3);
        var g = s.gsc;
        // player 2 bid 5 and took 4: minus the contract; no trick: minus the contract; the others keep their tricks
        void SonLeve(int p1, int p2, int p3, int p4)
        {
            // With every hand empty the settled trick ends the round; a new deal follows, with p1
            // back to 13 cards and the bid screen up.
            g.p1eldekiList.Clear(); g.p2eldekiList.Clear(); g.p3eldekiList.Clear(); g.p4eldekiList.Clear();
            s.Durum(g.p2eldekiList, new string[0], new[] { "b5", "b913", "b2", "b3" }, "a", 1, 0);
            g.p1Puan = p1; g.p2Puan = p2; g.p3Puan = p3; g.p4Puan = p4;
            g.ihaleKazananSira = 1; g.ihaleSayisi = 5;
            g.kagitlarKimdeToplanacak();
            s.host.Settle();
        }
        // The trick is led by index 1 and b913 is its second card, so index 2 takes it: p3 goes
        // from 2 to 3, p2 stays at 4 under its bid 5, p1 has none, and both of them get -5.
        SonLeve(0, 4, 2, 6);
        Assert.Equal(new[] { -5, -5, 3, 6 }, new[] { g.p1Toplama[0], g.p2Toplama[0], g.p3Toplama[0], g.p4Toplama[0] });
        Assert.Equal(13, g.p1eldekiList.Count);
        Assert.True(ihaleGUI.ihaleSayisiScreenBool);
        // This time p2 makes 5 exactly, p1 keeps its 1 and p3's last trick gives it 1.
        SonLeve(1, 5, 0, 6);
        Assert.Equal(new[] { 1, 5, 1, 6 }, new[] { g.p1Toplama[1], g.p2Toplama[1], g.p3Toplama[1], g.p4Toplama[1] });
    }

    [Fact]
    public void KazananSonToplamlardanBelirlenir()
    {
        var s = Sahne.Oyun(0);
        var g = s.gsc;
        var gui = s.Bul<GameGUI>();
        // The two rounds sum to -3, -4, -2 and -4, so player 3 wins on the final totals even
        // though player 1 led after round one.
        g.p1Toplama.Add(9); g.p2Toplama.Add(1); g.p3Toplama.Add(1); g.p4Toplama.Add(1);
        gui.oyuncuPuanHesaplama();
        g.p1Toplama.Add(-12); g.p2Toplama.Add(-5); g.p3Toplama.Add(-3); g.p4Toplama.Add(-5);
        gui.oyuncuPuanHesaplama();
        g.oyunBitis = true;
        Engine.RunFrame();
        Assert.Equal("Player 3 \n\n<color=black>-2</color>", GUI.lastPass.Single(c => c.skin == "oyunBitisSkin" && c.kind == "Label").text);
    }

    [Fact]
    public void KozSecerkenCikilincaYeniOyundaKozEkraniKalmaz()
    {
        var s = Sahne.Oyun(0);
        // Bidding 13 opens the trump choice; leaving and starting type 0 again (click 3, click 4)
        // must not bring it back.
        s.Click("13");
        s.Do("key escape");
        s.Click("Yes");
        s.Do("click 3");
        s.Do("click 4");
        Assert.False(ihaleGUI.ihaleKozTipiScreenBool);
    }
}
