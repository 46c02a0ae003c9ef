/*
 * Looks up interface words in a fixed table of Turkish and English pairs and returns one by the
 * current language code. The code is static, so every instance reads and writes the same value. A
 * key not in the table comes back unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizationManager : MonoBehaviour
{
    /// <summary>
    /// Starts as "EN"; any code other than exactly "TR" selects English.
    /// </summary>
    static string dil = "EN"; //Sahne degisince secilen dil kalir.

    static readonly Dictionary<string, string[]> kelimeler = new Dictionary<string, string[]> {
        //anahtar, { TR, EN }
        { "batak", new[] { "Batak", "Batak" } },
        { "oyna", new[] { "Oyna", "Play" } },
        { "ayarlar", new[] { "Ayarlar", "Settings" } },
        { "oyunSayisi", new[] { "Oyun Sayısı", "Number of Games" } },
        { "ses", new[] { "Ses", "Volume" } },
        { "oyunHizi", new[] { "Oyun Hızı", "Game Speed" } },
        { "klasikIhale", new[] { "Klasik İhale", "Classic Bidding" } },
        { "kozMaca", new[] { "Koz Maça", "Spades Trump" } },
        { "gommeli", new[] { "Gömmeli", "Buried Cards" } },
        { "esliYapayZeka", new[] { "Eşli (Yapay Zeka)", "Partners (Computer)" } },
        { "esliElle", new[] { "Eşli (Elle)", "Partners (Manual)" } },
        { "loading", new[] { "Yükleniyor...", "Loading..." } },
        { "pas", new[] { "Pas", "Pass" } },
        { "kartlariGom", new[] { "Kartları Göm", "Bury the Cards" } },
        { "kartlariSeciniz", new[] { "Kartları Seçiniz", "Choose the Cards" } },
        { "oyuncu1", new[] { "Oyuncu 1", "Player 1" } },
        { "oyuncu2", new[] { "Oyuncu 2", "Player 2" } },
        { "oyuncu3", new[] { "Oyuncu 3", "Player 3" } },
        { "oyuncu4", new[] { "Oyuncu 4", "Player 4" } },
        { "cikis", new[] { "Oyundan çıkmak istiyor musunuz?", "Do you want to leave the game?" } },
        { "evet", new[] { "Evet", "Yes" } },
        { "hayir", new[] { "Hayır", "No" } },
        { "yazbozEkrani", new[] { "Yaz-Boz", "Score Sheet" } },
        { "kazanan", new[] { "Kazanan", "Winner" } },
        { "yeniden", new[] { "Yeniden", "Again" } },
        { "menu", new[] { "Menü", "Menu" } },
    };

    /// <summary>
    /// Returns the object itself, not a shared one, so each scene's manager is its own.
    /// </summary>
    public LocalizationManager instance { get { return this; } }

    public void SetLang (string lang)
    {
        // Not checked: "tr" in lower case, or any other string, gives English words.
        dil = lang;
    }

    public string GetWord (string key)
    {
        string[] k;
        // A missing key is returned as is, e.g. GetWord("foo") gives "foo", so a typo shows on
        // screen instead of throwing.
        if (!kelimeler.TryGetValue (key, out k))
            return key;
        return dil == "TR" ? k[0] : k[1];
    }
}
