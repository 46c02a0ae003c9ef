/*
 * Plays a card for a computer-controlled seat and animates it onto the table. When
 * GameScreenController raises playerOfflineAktif outside dealing, Update calls kartSecAt once for
 * the seat in oyunSirasiKimde and clears the flag. kartSecAt reads that seat's hand, follows the
 * lead suit or trumps where it can, and otherwise plays a low or chosen card. It then moves the
 * card from the hand list to the table list and sets kartBasBool. Update then moves the card
 * toward its table spot each frame and, once it is close enough, calls oyunSirasi to pass the
 * turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class player2Control : MonoBehaviour
{
    /// <summary>
    /// Animation targets set by kartSecAt: yerdeKonumY is the table height (2), and yerdekiZKonum
    /// is the depth taken from the controller for the current seat.
    /// </summary>
    private float yerdeKonumY;
    private float timeYerde;
    private float eldekiKozSayisi;
    private float yerdekiZKonum;
    /// <summary>
    /// Index into pOList of the card to play; the helper methods write their choice here.
    /// </summary>
    private int elNo;
    public bool kartBasBool;
    public bool yerdekileriAl;
    public bool yerdekileriAlBool;
    public bool kozAtabilir;
    string kartBasS;
    string eldekiKartNumarasi;
    string eldekiKartTipi;

    public Transform player2YerPos;
    public List<float> kazanKartList = new List<float> ();
    /// <summary>
    /// Holds a reference to the acting seat's hand list in the controller, so removing the card
    /// there also shortens this list.
    /// </summary>
    private List<float> pOList = new List<float> ();
    public GameScreenController gameScreenController;
    public AudioSource kartAtSound;

    void Start ()
    {
        kartBasBool = yerdekileriAl = false;
        kazanKartList.Clear ();

    }

    void Update ()
    {
        if (!gameScreenController.exitGameBool) {
            // The flag is cleared right after the call, so each request from the controller plays
            // exactly one card.
            if (gameScreenController.playerOfflineAktif && !gameScreenController.dagitKartlarBool) {
                kartSecAt ((int)gameScreenController.oyunSirasiKimde);
                gameScreenController.playerOfflineAktif = false;
            }
            if (kartBasBool) {
                if (kartBasS != string.Empty) {
                    // Moves x toward 0 and y toward yerdeKonumY by a fraction of oyunHizi ×
                    // deltaTime each frame; with speed 5 at 0.02 s that is 10%, so x goes 6 → 5.4
                    // → 4.86.
                    GameObject.Find (kartBasS).transform.position = Vector3.Lerp (GameObject.Find (kartBasS).transform.position, new Vector3 (0, yerdeKonumY, GameObject.Find (kartBasS).transform.position.z), gameScreenController.oyunHizi * Time.deltaTime);
                    // A factor of 1 makes Lerp return its end point, so the depth jumps straight
                    // to yerdekiZKonum.
                    GameObject.Find (kartBasS).transform.position = Vector3.Lerp (GameObject.Find (kartBasS).transform.position, new Vector3 (GameObject.Find (kartBasS).transform.position.x, GameObject.Find (kartBasS).transform.position.y, yerdekiZKonum), 1f);
                    GameObject.Find (kartBasS).transform.rotation = Quaternion.Slerp (GameObject.Find (kartBasS).transform.rotation, player2YerPos.transform.rotation, (gameScreenController.oyunHizi) * Time.deltaTime);

                    // The card also grows toward 1.2 scale, using a speed 2 higher than the
                    // movement speed.
                    GameObject.Find (kartBasS).transform.localScale = Vector3.Lerp (GameObject.Find (kartBasS).transform.localScale, new Vector3 (1.2f, 1.2f, 1.2f), (gameScreenController.oyunHizi + 2) * Time.deltaTime);

                    // Lerp only approaches its target, so the move ends once x and y are both
                    // within 0.01 of the target; then the animation stops and the turn advances.
                    if (GameObject.Find (kartBasS).transform.position.y >= yerdeKonumY - (0.01f)) {
                        if (GameObject.Find (kartBasS).transform.position.y <= yerdeKonumY + (0.01f)) {
                            if (GameObject.Find (kartBasS).transform.position.x <= 0.01f) {
                                if (GameObject.Find (kartBasS).transform.position.x >= -0.01f) {
                                    kartBasBool = false;

                                    gameScreenController.oyunSirasi ();
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    void kartSecAt (int oyuncuNo)
    {
        int[] x = gameScreenController.s1;

        yerdekileriAlBool = false;
        kartBasS = string.Empty;
        elNo = 0;
        kozAtabilir = false;
        // Picks the seat-order array for the current starting seat: 0 to 2 select s1 to s3, and
        // any other value selects s4.
        if (gameScreenController.oyunSiraBasi == 0)
            x = gameScreenController.s1;
        else if (gameScreenController.oyunSiraBasi == 1)
            x = gameScreenController.s2;
        else if (gameScreenController.oyunSiraBasi == 2)
            x = gameScreenController.s3;
        else
            x = gameScreenController.s4;
        
        // The depth, and later the rotation, come from the table slot that this order array gives
        // for the current turn.
        yerdekiZKonum = gameScreenController.yerdekiZKonum [x [(int)gameScreenController.oyunSirasiKimde]];
        // Seats 1 to 3 map to the p2 to p4 hands. A positive score for that player sets
        // kozAtabilir, which lets eldeEnDusukKartAt also choose trumps.
        if (oyuncuNo == 1) {
            pOList = gameScreenController.p2eldekiList;
            if (gameScreenController.p2Puan > 0)
                kozAtabilir = true;
        } else if (oyuncuNo == 2) {
            pOList = gameScreenController.p3eldekiList;
            if (gameScreenController.p3Puan > 0)
                kozAtabilir = true;
        } else if (oyuncuNo == 3) {
            pOList = gameScreenController.p4eldekiList;
            if (gameScreenController.p4Puan > 0)
                kozAtabilir = true;
        }

        // With one card left there is no choice to make.
        if (pOList.Count == 1) {
            elNo = 0;
        } else if (gameScreenController.yerdekiListKartList.Count > 0) {
            string anaTip;

            // Card names are a one-letter suit followed by a number; the suit of the first table
            // card is the suit to follow.
            anaTip = gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [0]].name.Substring (0, 1);

            float adetAna = 0;
            // Counts the trumps in hand now, for the branch used when the player cannot follow
            // suit.
            eldekiKozSayisiHesapla ();

            for (int i = 0; i < pOList.Count; i++) {
                string eldekiTip = gameScreenController.kartlar [(int)pOList [i]].name.Substring (0, 1);
                if (anaTip == eldekiTip) {
                    adetAna++;
                }
            }
            float adetAna1 = 0;

            // The player can follow suit: find the highest table card of that suit, then count the
            // hand cards of that suit that beat it.
            if (adetAna > 0) {
                int s = 0;
                for (int i = 0; i < gameScreenController.yerdekiListKartList.Count; i++) {
                    string tip1 = gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Substring (0, 1);
                    int sayi1 = int.Parse (gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Substring (1, (gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Length - 1)));
                    if (s < sayi1) {
                        if (anaTip == tip1) {
                            s = sayi1;
                        }
                    }
                }
                for (int i = 0; i < pOList.Count; i++) {
                    eldekiKartTipiNumara (i);
                    if (s < int.Parse (eldekiKartNumarasi)) {
                        if (anaTip == eldekiKartTipi) {
                            adetAna1++;
                        }
                    }
                }


                float adetAna2 = 0;
                if (adetAna1 > 0) {
                    // The float overload returns a value between 0 and adetAna1 inclusive. The
                    // loop below keeps updating elNo and stops at the first beating card whose
                    // running count reaches s1. For example, with 3 such cards and s1 = 1.4, it
                    // plays the third.
                    float s1 = Random.Range (0, adetAna1);
                    for (int i = 0; i < pOList.Count; i++) {
                        eldekiKartTipiNumara (i);
                        if (s < int.Parse (eldekiKartNumarasi)) {
                            if (anaTip == eldekiKartTipi) {
                                elNo = i;
                                if ((adetAna2) >= s1) {
                                    break;
                                }
                                adetAna2++;
                            }
                        }
                    }
                } else {
                    // No card can beat the table, so the lowest card of the lead suit is played;
                    // 1000 starts above every card number.
                    int s2 = 1000;
                    for (int i = 0; i < pOList.Count; i++) {
                        eldekiKartTipiNumara (i);
                        if (s2 > int.Parse (eldekiKartNumarasi)) {
                            if (anaTip == eldekiKartTipi) {
                                s2 = int.Parse (eldekiKartNumarasi);
                                elNo = i;
                            }
                        }
                    }
                }
            } else if (eldekiKozSayisi > 0) {
                // Cannot follow suit but holds trumps: ss becomes the highest trump number on the
                // table, or stays at -1 if the table has no trump.
                int ss = -1;
                int adet2 = 0;
                for (int i = 0; i < gameScreenController.yerdekiListKartList.Count; i++) {
                    string tip1 = gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Substring (0, 1);
                    int sayi1 = int.Parse (gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Substring (1, (gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Length - 1)));
                    if (gameScreenController.secilenKozTipi == tip1) {
                        if (sayi1 > ss) {
                            ss = sayi1;
                            adet2++;
                        }
                    }
                }
                if (ss != -1) {
                    int s1 = 0;
                    int adet3 = 0;
                    // Among the hand's trumps numbered no higher than ss, adet3 counts how many
                    // times the running maximum rises, not how many such cards there are.
                    for (int i = 0; i < pOList.Count; i++) {

                        string tip1 = gameScreenController.kartlar [(int)pOList [i]].name.Substring (0, 1);
                        int sayi1 = int.Parse (gameScreenController.kartlar [(int)pOList [i]].name.Substring (1, (gameScreenController.kartlar [(int)pOList [i]].name.Length - 1)));
                        if (ss >= sayi1) {
                            if (gameScreenController.secilenKozTipi == tip1) {
                                if (sayi1 > s1) {
                                    s1 = sayi1;
                                    adet3++;
                                }
                            }
                        }
                    }

                    if (adet3 > 0) {
                        // The int overload excludes the upper bound, so the result runs from 0 to
                        // adet3 - 1. Pairs of a table trump and a hand trump are counted in order,
                        // and the hand card of the pair at that position is played.
                        int rastgeleAdet = Random.Range (0, adet3);
                        int adet = 0;
                        int elNo1 = 0;
                        for (int i = 0; i < gameScreenController.yerdekiListKartList.Count; i++) {
                            for (int t = 0; t < pOList.Count; t++) {
                                string tip1 = gameScreenController.kartlar [(int)pOList [t]].name.Substring (0, 1);
                                if (gameScreenController.kartlar [(int)gameScreenController.yerdekiListKartList [i]].name.Substring (0, 1) == tip1) {
                                    if (gameScreenController.secilenKozTipi == tip1) {
                                        if (adet == rastgeleAdet) {
                                            elNo1 = t;
                                        }
                                        adet++;
                                    }
                                }
                            }
                        }
                        elNo = elNo1;
                    } else {
                        enDusukKozuAt ();
                    }
                } else {
                    // No trump on the table yet, so the lowest trump in hand is played.
                    enDusukKozuAt ();
                }
            } else {
                // Cannot follow suit and holds no trump.
                eldeEnDusukKartAt (0);
            }
        } else {
            // The table is empty, so this player leads; passing 1 gives a random chance to lead a
            // card numbered 912 or 913.
            eldeEnDusukKartAt (1);
        }

        getEldekiKartAdi (elNo);
        // The card's index is read from pOList before RemoveAt below, because the hand list and
        // pOList are the same list.
        gameScreenController.yerdekiListKartList.Add (pOList [elNo]);
        gameScreenController.kartlar [(int)pOList [elNo]].GetComponent<SpriteRenderer> ().enabled = true;
        // Seat 1 places the card at (6, 2, 0). In dortOyun, seat 2 places it at (-6, 2, 0). In
        // other types, seat 2 places it at (0, 6, 0) and seat 3 at (-6, 2, 0), except in the two
        // eslerOyun types, where seat 3's card keeps its current position.
        if (oyuncuNo == 1) {
            gameScreenController.kartlar [(int)pOList [elNo]].transform.position = new Vector3 (6, 2, 0);
            gameScreenController.p2eldekiList.RemoveAt (elNo);
        } else if (gameScreenController.oyunTipi == OyunTipi.dortOyun) {
            if (oyuncuNo == 2) {
                gameScreenController.kartlar [(int)pOList [elNo]].transform.position = new Vector3 (-6, 2, 0);
                gameScreenController.p3eldekiList.RemoveAt (elNo);
            }
        } else if (oyuncuNo == 2) {
            gameScreenController.kartlar [(int)pOList [elNo]].transform.position = new Vector3 (0, 6, 0);
            gameScreenController.p3eldekiList.RemoveAt (elNo);
        } else if (oyuncuNo == 3) {
            if (gameScreenController.oyunTipi != OyunTipi.eslerOyun && gameScreenController.oyunTipi != OyunTipi.eslerOyun2)
                gameScreenController.kartlar [(int)pOList [elNo]].transform.position = new Vector3 (-6, 2, 0);
            gameScreenController.p4eldekiList.RemoveAt (elNo);
        }
        yerdeKonumY = 2;
        // Sets the rotation that Update slerps toward, taken from the controller's slot for this
        // turn.
        player2YerPos.transform.eulerAngles = gameScreenController.yerdekiKartPos [x [(int)gameScreenController.oyunSirasiKimde]];
        // Writes the played card's name as a PlayerPrefs key with the value 1.
        PlayerPrefs.SetFloat (kartBasS, 1);
        // Starts the animation in Update; kartBasS already names the card to move.
        kartBasBool = true;
        kartAtSound.Play ();
    }

    void eldekiKartTipiNumara (int e)
    {

        // Splits the card name at pOList[e] into its one-letter suit and the remaining number
        // text.
        eldekiKartTipi = gameScreenController.kartlar [(int)pOList [e]].name.Substring (0, 1);
        eldekiKartNumarasi = gameScreenController.kartlar [(int)pOList [e]].name.Substring (1, (gameScreenController.kartlar [(int)pOList [e]].name.Length - 1));

    }

    void getEldekiKartAdi (int e)
    {
        kartBasS = gameScreenController.kartlar [(int)pOList [e]].name;
    }

    /// <summary>
    /// Counts the trump cards in the current hand.
    /// </summary>
    void eldekiKozSayisiHesapla ()
    {
        eldekiKozSayisi = 0;

        for (int e = 0; e < pOList.Count; e++) {
            string tip = gameScreenController.kartlar [(int)pOList [e]].name.Substring (0, 1);
            if (gameScreenController.secilenKozTipi == tip) {
                eldekiKozSayisi++;
            }
        }
    }

    void enDusukKozuAt ()
    {
        int s2 = 1000;
        // This local shadows the field; if the hand holds no trump, index 0 is kept and copied
        // back.
        int elNo = 0;
        for (int i = 0; i < pOList.Count; i++) {
            string eldekiTip = gameScreenController.kartlar [(int)pOList [i]].name.Substring (0, 1);
            int eldekiKatsayi = int.Parse (gameScreenController.kartlar [(int)pOList [i]].name.Substring (1, (gameScreenController.kartlar [(int)pOList [i]].name.Length - 1)));
            if (gameScreenController.secilenKozTipi == eldekiTip) {
                if (s2 > eldekiKatsayi) {
                    s2 = eldekiKatsayi;
                    elNo = i;
                }
            }
        }
        this.elNo = elNo;
    }

    void eldeEnDusukKartAt (int buyukAt)
    {
        int s = 0;
        // Random.Range(0, 2) with ints gives 0 or 1, so leading a 912 or 913 happens about half
        // the time.
        if (buyukAt == 1)
            s = Random.Range (0, 2);

        int s2 = 1000;
        int elNo = 0;
        int buyukKartVar = 0;
        for (int i = 0; i < pOList.Count; i++) {
            string eldekiTip = gameScreenController.kartlar [(int)pOList [i]].name.Substring (0, 1);
            int eldekiKatsayi = int.Parse (gameScreenController.kartlar [(int)pOList [i]].name.Substring (1, (gameScreenController.kartlar [(int)pOList [i]].name.Length - 1)));
            // Parsed as two complete and-groups joined by or. Any non-trump 912 or 913 takes the
            // pick and blocks the lowest-card branches for the rest of the hand, and a later one
            // replaces an earlier one.
            if (s > 0 && eldekiKatsayi == 912 && gameScreenController.secilenKozTipi != eldekiTip || s > 0 && eldekiKatsayi == 913 && gameScreenController.secilenKozTipi != eldekiTip) {
                buyukKartVar = 1;
                elNo = i;
            } else if (eldekiKatsayi < s2 && kozAtabilir && buyukKartVar == 0) {

                // With kozAtabilir set, the lowest card of any suit is chosen.
                s2 = eldekiKatsayi;
                elNo = i;
            } else if (eldekiKatsayi < s2 && gameScreenController.secilenKozTipi != eldekiTip && buyukKartVar == 0) {

                // Otherwise only non-trumps count. If the hand holds only trumps, no branch
                // matches and index 0 is played.
                s2 = eldekiKatsayi;
                elNo = i;
            }
        }
        this.elNo = elNo;
    }
}
