/*
 * Runs a trick-taking card game in a Unity scene. It shuffles 52 card objects into hands, animates
 * the deal, makes bids for the computer seats, resolves each trick, scores a hand and redeals
 * until the set number of hands has been played. Start builds the human player's card slots and
 * the seat-order tables, then start1 resets and deals. Bidding comes in through ihaleSira, play
 * starts through oyunaBaslat and oynatSira, and each trick is finished by oyunSirasi and
 * kagitlarKimdeToplanacak. Update moves the flow forward through boolean flags: each flag runs a
 * per-frame Lerp animation and, once a watched card is close to its target, clears itself and
 * calls the next step. A card is an integer index into the name-sorted kartlar; the first letter
 * of its name is the suit and the rest parses as an integer rank.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GameScreenController : MonoBehaviour
{
    /// <summary>
    /// Only reklamShow is called on it, once, when the last hand of the game has been scored.
    /// </summary>
    public reklam Reklam;
  
    /// <summary>
    /// Filled in Start from every object tagged "Kart" and then sorted by name, so each integer
    /// card id means the same card on every run; the hand and trick lists store these ids.
    /// </summary>
    public List<GameObject> kartlar;
  
    public GameGUI gameGUI;

    public float enSonAlanOyuncu;
    public float oyuncuSayisi=4; //2 - 3 - 4
    /// <summary>
    /// Position inside the current trick, 0 for the lead, of the card that wins it; set back to -1
    /// once the trick's cards have left the table.
    /// </summary>
    int kartiAlanSirasi=-1;
    public float oyunuKazananNo;
    public float p2KartAcmaOffline;
    public float oyunSayisi=5; //Toplam oyun sayısı
    public float oyunTipi;    //0- Klasik 1- Koz maça 2- Gömmeli 3,4- Eşli
    public float oyunSirasiKimde;
    public float oyunSiraBasi;

    /// <summary>
    /// Trump suit as a number that matches the name letters set in oyunaBaslat: 0 is "a", 1 is "b",
    /// 2 is "c", 3 is "d"; -1 means no trump has been chosen yet.
    /// </summary>
    public int secilenKozTipiNo=-1;//0:karo 1:kupa 2:maça 3:sinek

    /// <summary>
    /// The shuffled deck: a permutation of card ids 0..51 built by OyuncuKagitBelirle. The hands
    /// are cut from its front, and in OyunTipi.dortOyun mode its last four entries (48..51) are the
    /// extra cards that get swapped into the winning bidder's hand.
    /// </summary>
    public int[] dizi; //Karistirma icin tempc
    /// <summary>
    /// Seat-to-position tables for a trick, chosen by the seat that led (s1 for seat 0, s2 for seat
    /// 1 and so on). Entry [seat] is the position in the trick where that seat's card lies; in
    /// OyunTipi.dortOyun mode they hold three entries.
    /// </summary>
    public int[] s1, s2, s3, s4;
    /// <summary>
    /// Per-hand trick counts for each seat, one entry added every time a hand is scored.
    /// </summary>
    public List<int> p1Toplama = new List<int>();
    public List<int> p2Toplama = new List<int>();
    public List<int> p3Toplama = new List<int>();
    public List<int> p4Toplama = new List<int>();
    /// <summary>
    /// Dealt hands cut straight from dizi, stored as card ids in float form and cast back to int
    /// whenever they index kartlar.
    /// </summary>
    public List<float> list1KartList = new List<float>();
    public List<float> list2KartList = new List<float>();
    public List<float> list3KartList = new List<float>();
    public List<float> list4KartList = new List<float>();
    public List<float> yerdekiListKartList = new List<float>();
    /// <summary>
    /// Cards each seat still holds. p1eldekiList is kept grouped by suit and lines up index for
    /// index with player1KartTrans.
    /// </summary>
    public List<float> p1eldekiList = new List<float>();
    public List<float> p2eldekiList = new List<float>();
    public List<float> p3eldekiList = new List<float>();
    public List<float> p4eldekiList = new List<float>();
    /// <summary>
    /// One layout slot per card in the human's hand (13 slots, or 16 in OyunTipi.dortOyun mode),
    /// created in Start from the screen width.
    /// </summary>
    public List<Transform> player1KartTrans = new List<Transform>();
    public List<Transform> player2KartTrans = new List<Transform>();
    /// <summary>
    /// Table spots for the four face-down "yerdekiKapali" objects, taken from yk1..yk4.
    /// </summary>
    public List<Transform> yerdekiIlkKartTrans = new List<Transform>();

    public float[] yKonumGommeList;
    public float[] yerdekiZKonum;
    private float timeYerde;
    private float xPay;
    private GameObject k1;
    public Transform yk1;
    public Transform yk2;
    public Transform yk3;
    public Transform yk4;

    /// <summary>
    /// Four Z rotations, chosen by game mode; only filled here.
    /// </summary>
    public Vector3[] yerdekiKartPos;
    int j=0;
    int j2=0;
    /// <summary>
    /// World point the cards of a finished trick fly to: the corner of the seat that won the trick.
    /// </summary>
    int ExitX,ExitY;
    /// <summary>
    /// World point the four face-down extra cards fly to: the side of the bid winner in
    /// OyunTipi.dortOyun mode.
    /// </summary>
    int gommeKapaliX,gommeKapaliY;
    /// <summary>
    /// Counts completed deal animations in the current hand; it is reset in oyunKartDagit, and the
    /// second completed deal marks the extra cards.
    /// </summary>
    int dagitKartSayac;
    public int p1Puan, p2Puan, p3Puan, p4Puan;
    /// <summary>
    /// Suit each computer seat holds with the largest rank sum, stored by ihaleSira as a suit
    /// number.
    /// </summary>
    int p2EnCokTip, p3EnCokTip, p4EnCokTip;
    /// <summary>
    /// Seat that won the bidding; 0 is the human player.
    /// </summary>
    public int ihaleKazananSira;
    public int ihaleSayisi;
    /// <summary>
    /// Number of the hand now being played, starting at 1; the game ends when it reaches
    /// oyunSayisi.
    /// </summary>
    int oyunSayisiSayac;
    /// <summary>
    /// Seat that is forced to take the contract when nobody bids high enough; it moves on by one
    /// each time this happens.
    /// </summary>
    public int ihalePasKalmaSirasi;
    public int oyunHizi; //2-20
    /// <summary>
    /// Offset and stride into player1KartTrans used when laying out the partner's cards; with X = 0
    /// and Z = 1, card i uses slot i.
    /// </summary>
    int terseCevirX, terseCevirZ = 1;
    
    
    public string secilenKozTipi;
    public bool exitGameBool;
    public bool gommeliKapaliKartlar;
    public bool playerOfflineAktif;

    public AudioSource kartDagitSound;


    public bool kartlariYenile;
    public bool dagitKartlarBool;
    public bool yerdeIlkKartlar;
    public bool oyunBitis;
    public bool kartlariYerdenAl;
    public bool p1Aktif;
    public bool kartSecimiGommeBool;
    public bool kartGommeBool;
    public bool kartlariGommek;
    public bool kartGommekKapali;
    public bool yerdekileriUsteCikar;
    public bool GommeBitti; //Gommeli İhaleden Sonra OyunuBaşlatıyoruz.
    public bool player3Kartlari;
    public bool player4Kartlari;
    public bool yuksekIhaleSorgu;
    /// <summary>
    /// Names of the four cards the human picked to give away; kartlariGommek reads entries 0..3, so
    /// it must hold at least four names when that flag is raised.
    /// </summary>
    public List<string> gommeListe = new List<string>();
    /// <summary>
    /// Runs once: it reads the saved settings, builds the human's card slots and the seat tables,
    /// and deals the first hand. It must run before any other method here, because they index
    /// kartlar, player1KartTrans and s1..s4.
    /// </summary>
    void Start()
    {
        exitGameBool = false;
        kartlar = new List<GameObject>();
        foreach (GameObject k in GameObject.FindGameObjectsWithTag("Kart"))
        {
            kartlar.Add(k);//52
          
        }
        // Sorting by name makes the position in kartlar a fixed card id no matter what order
        // FindGameObjectsWithTag returns.
        kartlar = kartlar.OrderBy(T=>T.name).ToList();
        
        oyunTipi = PlayerPrefs.GetFloat("oyunTipi");
        oyunHizi = (int)PlayerPrefs.GetFloat("oyunHizi");
        oyunSayisi = (int)PlayerPrefs.GetFloat("oyunSayisi");
        // A stored value of 0 (or no saved setting) falls back to speed 5 and five hands.
        if (oyunHizi == 0) { oyunHizi = 5; }
        if (oyunSayisi == 0) { oyunSayisi = 5; }
        player1KartTrans.Clear();  //Delete
        float cari = 3;
        float z = 2.5f;
        float xx = 1.8f;//Cam Dolu Olabilecek Hedef   Toplam dolu uzunlugu(camera x) / oyuncu kart ekran uzunluk (camerax)
        int ilkL = 7;
        int k1Anlik = 4;
        int ikiCiftdizi = 6;
        int ikiCiftToplam = 6;
        int ikiCiftEndX = 6;//İki uzunluk Kartlar 4 arkadakiler 6 öndeki olacak.
        // xx scales slot spacing to the screen. If the right screen edge is at world x = 5.5, then
        // xx = 1 and slot i sits at x = i - cari; a narrower screen gives a larger xx and tighter
        // spacing.
        xx = 5.5f / (Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x);
        // xPay is a screen-scaled margin that Update uses to decide when the partner's cards have
        // reached their side position.
        xPay = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x / 2.43f;
   
        // OyunTipi.dortOyun mode deals 16 cards, so it uses 8 slots in each row and a wider spread
        // instead of 7 + 6.
        if (oyunTipi==OyunTipi.dortOyun) {
            k1Anlik = 5; ilkL = 8;
            ikiCiftdizi = 8; ikiCiftToplam = 7; ikiCiftEndX = 8;
            z = 3.4f;cari = 3.4f; xx = 6 / (Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x);
        }

        // Back row of slots. Y rises by 1/25 per card for the first four and then falls, and Z
        // drops by 1/50 per card so later cards draw in front.
        for (int i = 0; i < ilkL; i++)
        {
            k1 = new GameObject();
            k1.name = "kartTrans " + i;
            if (i < 4)
            {
                k1.transform.position = new Vector3((i - cari) / xx, -2.7f + (i / 25.0f), 3.0f - (i / 50.0f));
            }
            else
            {
                k1.transform.position = new Vector3((i - cari) / xx, -2.7f - ((i - ikiCiftEndX) / 25.0f), 3.0f - (i / 50.0f));
            }
            // Fans the cards: with k1Anlik = 4, slot 0 turns 9 degrees, slot 3 is upright and slot
            // 6 turns -9 degrees.
            k1.transform.eulerAngles = new Vector3(0, 0, -(i - (k1Anlik - 1)) * 3);
            k1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            player1KartTrans.Add(k1.transform);

        }
        // Front row of slots, one unit lower and closer to the camera than the back row. Its
        // entries follow the back row in player1KartTrans, giving 13 (7 + 6) or 16 (8 + 8) slots.
        for (int i = 0; i < ikiCiftdizi; i++)
        {
            k1 = new GameObject();
            k1.name = "kartTrans " + ((ikiCiftdizi) + i);
            if (i < ikiCiftdizi/2)
            {
                k1.transform.position = new Vector3((i - z) / xx, -3.5f + (i / 25.0f), 2f - (i / 50.0f));
            }
            else
            {
                k1.transform.position = new Vector3((i - z) / xx, -3.5f - ((i - ikiCiftToplam) / 25.0f), 2f - (i / 50.0f));
            }
            k1.transform.eulerAngles = new Vector3(0, 0, -(i - (k1Anlik - 1)) * 3);
            k1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            player1KartTrans.Add(k1.transform);

        }
        // The per-hand score history is cleared only here, so it builds up over the whole game
        // across redeals.
        p1Toplama.Clear();
        p2Toplama.Clear();
        p3Toplama.Clear();
        p4Toplama.Clear();
        yerdekiIlkKartTrans.Clear();
        // Order matters: yerdekiKapali i moves to yerdekiIlkKartTrans[i].
        yerdekiIlkKartTrans.Add(yk1);
        yerdekiIlkKartTrans.Add(yk2);
        yerdekiIlkKartTrans.Add(yk3);
        yerdekiIlkKartTrans.Add(yk4);
        // Four seats by default; only OyunTipi.dortOyun mode below lowers this to three.
        oyuncuSayisi = 4;
        secilenKozTipiNo = -1;
        terseCevirZ = 1;
        terseCevirX = 0;
        if (oyunTipi == 0)//Klasik ihale
        {
        }
        else if (oyunTipi == 1) //Koz maça
        {
            // Mode 1 always plays with suit 2 as trump, and ihaleSira also skips suit choice for
            // it.
            secilenKozTipiNo = 2;//Dogrudan Maça İle oyna...
        }
        else if (oyunTipi == OyunTipi.dortOyun)//Gömmeli
        {
            oyuncuSayisi = 3;            
        }
        else if (oyunTipi == OyunTipi.eslerOyun) //Eşli, yapay zeka
        {            
            terseCevirZ = 1;
            terseCevirX = 0;
        }
        else if (oyunTipi == OyunTipi.eslerOyun2) //Eşli, elle
        {
            terseCevirZ = 1;
            terseCevirX = 0;
        }
        if (oyunTipi == OyunTipi.dortOyun)
        {
            // Z angles for table cards: 30/0/-30/-90 for the three-seat mode, 30/10/-10/-30
            // otherwise.
            yerdekiKartPos = new Vector3[4];
            yerdekiKartPos[0] = new Vector3(0, 0, 30);
            yerdekiKartPos[1] = new Vector3(0, 0, 0);
            yerdekiKartPos[2] = new Vector3(0, 0, -30);
            yerdekiKartPos[3] = new Vector3(0, 0, -90);
        }
        else
        {
            yerdekiKartPos = new Vector3[4];
            yerdekiKartPos[0] = new Vector3(0, 0, 30);
            yerdekiKartPos[1] = new Vector3(0, 0, 10);
            yerdekiKartPos[2] = new Vector3(0, 0, -10);
            yerdekiKartPos[3] = new Vector3(0, 0, -30);
        }
        // Small descending depths, one per trick position.
        yerdekiZKonum = new float[4];
        yerdekiZKonum[0] = 0.08f;
        yerdekiZKonum[1] = 0.06f;
        yerdekiZKonum[2] = 0.04f;
        yerdekiZKonum[3] = 0.02f;

        // Example: when seat 1 leads, s2 = {3,0,1,2}, so seat 1's card is at position 0 and seat
        // 0's at position 3.
        s1 = new int[] { 0, 1, 2, 3 };
        s2 = new int[] { 3, 0, 1, 2 };
        s3 = new int[] { 2, 3, 0, 1 };
        s4 = new int[] { 1, 2, 3, 0 };
        // Three-seat tables replace the four-seat ones, and s4 keeps its four-seat values.
        if (oyunTipi == OyunTipi.dortOyun)
        {
            s1 = new int[] { 0, 1, 2 };
            s2 = new int[] { 2, 0, 1 };
            s3 = new int[] { 1, 2, 0 };
        }


        // The hand counter starts at 1, so with oyunSayisi = 5 the game ends after the fifth hand
        // is scored.
        oyunSayisiSayac = 1;
       start1();
    }
    /// <summary>
    /// Starts play once bidding is settled. The bid winner gets the turn and the lead, and the
    /// trump number and its name letter are stored for kagitlarKimdeToplanacak. Partner modes first
    /// run a reveal animation and call oynatSira when it ends; other modes call oynatSira at once.
    /// </summary>
    public void oyunaBaslat(int tipNo,int ihaleKimde)
    {//Tip   =   0-Karo,1-Kupa    ,2-Maça  ,3 - Sinek
        oyunSirasiKimde = ihaleKimde;
        oyunSiraBasi = ihaleKimde;
        secilenKozTipiNo = tipNo;
        // The letter is the first character of the trump cards' names, which is what trick
        // resolution compares against.
        if (tipNo == 0) { secilenKozTipi = "a"; }
        else if(tipNo==1) {secilenKozTipi = "b"; }
        else if (tipNo == 2) { secilenKozTipi = "c"; }
        else if (tipNo == 3) { secilenKozTipi = "d"; }
        // In OyunTipi.dortOyun mode, when the human won, the four face-down extra cards are placed
        // above the top of the screen and gommeliKapaliKartlar lets Update slide them onto the
        // table.
        if (oyunTipi == OyunTipi.dortOyun) {
            if (oyunSirasiKimde == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    GameObject.Find("yerdekiKapali" + i).transform.localScale = new Vector3(1, 1, 1);
                    // The X and Y come from projecting world (0,0,0) and (0,7,0) to the screen,
                    // then back at depth 10, so the point follows the camera setup.
                    GameObject.Find("yerdekiKapali" + i).transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x, Camera.main.WorldToScreenPoint(new Vector3(0, 7, 0)).y, 10));
                }
                gommeliKapaliKartlar = true;
            }
        }
        // The human who won the bid sees the partner's hand (player3Kartlari); otherwise the hand
        // of seat 3 is shown (player4Kartlari). Either animation calls oynatSira when it finishes.
        if (oyunTipi == OyunTipi.eslerOyun2 || oyunTipi == OyunTipi.eslerOyun)
        {
            if (ihaleKimde == 0)
                player3Kartlari = true;
            else
                player4Kartlari = true;
        }
        else
        {
            oynatSira();
        }
    }
    /// <summary>
    /// Starts a hand: it clears the finished flag, reshuffles and deals, then sets the ihaleGUI
    /// flags for the bid-amount step on and the trump-choice step off.
    /// </summary>
    public void start1()
    {//Istenilen Noktadan Oyun Başlıyor...
        oyunBitis = false;
        oyunuSifirlama();
        ihaleGUI.ihaleSayisiScreenBool = true;
        ihaleGUI.ihaleKozTipiScreenBool = false;
    }

    
    /// <summary>
    /// Clears a hand's scores and bid, hides every card, reshuffles, cuts the deck into hands and
    /// starts the deal animation.
    /// </summary>
    void oyunuSifirlama()
    {
        p1Puan = 0;
        p2Puan = 0;
        p3Puan = 0;
        p4Puan = 0;
        yuksekIhaleSorgu = false;
        ihaleSayisi = 0;    
        // -1 marks that no seat holds the lead or the turn until bidding sets them.
        oyunSiraBasi = -1;
        oyunSirasiKimde = -1;
        // Sprites are turned back on here because the deal hides the opponents' sprites.
        foreach (GameObject k in kartlar)
        {
            k.SetActive(false);  
            k.GetComponent<SpriteRenderer>().enabled = true;
        }
        // A new permutation in dizi must exist before the hands below are cut from it.
        OyuncuKagitBelirle();
                               
        // Three seats get 16 cards each from dizi[0..47], leaving dizi[48..51] as the four extra
        // cards; four seats get 13 each and use the whole deck.
        if (oyunTipi == OyunTipi.dortOyun)
        {
            list1KartList.Clear();
            for (int i = 0; i < 16; i++)
            {
                list1KartList.Add(dizi[i]);
            }
            list2KartList.Clear();
            for (int i = 16; i < 32; i++)
            {
                list2KartList.Add(dizi[i]);
            }
            list3KartList.Clear();
            for (int i = 32; i < 48; i++)
            {
                list3KartList.Add(dizi[i]);
            }
        }
        else
        {
            //4 Oyuncu   
            list1KartList.Clear();
            for (int i = 0; i < 13; i++)
            {
                list1KartList.Add(dizi[i]);
            }
            list2KartList.Clear();
            for (int i = 13; i < 26; i++)
            {
                list2KartList.Add(dizi[i]);
            }
            list3KartList.Clear();
            for (int i = 26; i < 39; i++)
            {
                list3KartList.Add(dizi[i]);
            }
            list4KartList.Clear();
            for (int i = 39; i < 52; i++)
            {
                list4KartList.Add(dizi[i]);
            }

        }

       // Writes 1 under every card name; this loop uses kartlar[i] for i < 52, so it expects
       // exactly the 52 tagged cards.
       for(int i = 0; i < dizi.Length; i++)//Yeniden Dağıtıldı.. demek ki oyun bitmiştir.
             PlayerPrefs.SetFloat(kartlar[i].name, 1);

        oyunKartDagit();
    }
  
    /// <summary>
    /// Lays out the deal. It resets the exchange flags, sorts the hands, builds the human's hand
    /// grouped by suit, turns on every dealt card while hiding the opponents' faces, and puts the
    /// human's cards at the bottom of the screen for the animation raised by dagitKartlarBool.
    /// </summary>
    void oyunKartDagit()
    {
        dagitKartSayac = 0;
        yerdekileriUsteCikar = false;
        GommeBitti = false;
        gommeListe.Clear();
      
        // Sorting by id is sorting by name, because kartlar is name-sorted, so each suit's cards
        // come out in name order.
        list1KartList.Sort();
        list2KartList.Sort();
        list3KartList.Sort();
        list4KartList.Sort();
     
        kartGommekKapali = false;

        p1eldekiList.Clear();
        p2eldekiList.Clear();
        p3eldekiList.Clear();
        p4eldekiList.Clear();
        // dongu is the hand size: 16 in three-seat mode, 13 otherwise.
        int dongu=13;
        if (oyunTipi == OyunTipi.dortOyun)
        {
            dongu = 16;
        }
        
        // The outer pass picks suits in the order a, c, b, d; only passes 0..3 add anything. A
        // card whose name starts with another letter would never reach p1eldekiList.
        for (int c=0;c<dongu;c++)
            {
            for (int i = 0; i < dongu; i++) {
                if (c == 0){
                    
                    if(kartlar[(int)list1KartList[i]].name.Substring(0, 1) == "a")
                    {
                        p1eldekiList.Add(list1KartList[i]);
                    }
                }
                else if (c == 1 && kartlar[(int)list1KartList[i]].name.Substring(0, 1) == "c")
                {
                    p1eldekiList.Add(list1KartList[i]);
                }
                else if (c == 2 && kartlar[(int)list1KartList[i]].name.Substring(0, 1) == "b")
                {
                    p1eldekiList.Add(list1KartList[i]);
                }
                else if (c == 3 && kartlar[(int)list1KartList[i]].name.Substring(0, 1) == "d")
                {
                    p1eldekiList.Add(list1KartList[i]);
                }
            }
        }
        // In three-seat mode list4KartList and p4eldekiList stay unused, since that seat does not
        // exist.
        for (int i = 0; i < dongu; i++)
            {
           
            kartlar[(int)list1KartList[i]].SetActive(true);
            kartlar[(int)list2KartList[i]].SetActive(true);
            kartlar[(int)list3KartList[i]].SetActive(true);
            if (oyunTipi != OyunTipi.dortOyun)
            {
                kartlar[(int)list4KartList[i]].SetActive(true);
            }
            
            // Opponents' cards are active but drawn invisibly, so they can be moved without being
            // seen.
            kartlar[(int)list2KartList[i]].GetComponent<SpriteRenderer>().enabled = false;
            kartlar[(int)list3KartList[i]].GetComponent<SpriteRenderer>().enabled = false;
            if (oyunTipi != OyunTipi.dortOyun)
            {
                kartlar[(int)list4KartList[i]].GetComponent<SpriteRenderer>().enabled = false;
            }
            p2eldekiList.Add(list2KartList[i]);
            p3eldekiList.Add(list3KartList[i]);
            if (oyunTipi != OyunTipi.dortOyun)
            {
                p4eldekiList.Add(list4KartList[i]);
            }
         
                // Marks the human's cards with 0, and in OyunTipi.eslerOyun2 mode the partner's
                // cards too.
                PlayerPrefs.SetFloat(kartlar[(int)list1KartList[i]].name, 0);
                if (oyunTipi == OyunTipi.eslerOyun2)
                    PlayerPrefs.SetFloat(kartlar[(int)list3KartList[i]].name, 0);
            // Partner modes place the partner's hand at the top centre and turn seat 3's cards
            // sideways; partner modes always have four seats, so list4KartList is filled here.
            if (oyunTipi == OyunTipi.eslerOyun || oyunTipi==OyunTipi.eslerOyun2)
            {
                kartlar[(int)list3KartList[i]].transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2f, Camera.main.WorldToScreenPoint(new Vector3(0, 7, 0)).y, 10));
                kartlar[(int)list4KartList[i]].transform.eulerAngles = new Vector3(0, 0, 90);
            }

            // Every human card starts at the same point below the screen, and Update then spreads
            // them into player1KartTrans.
            kartlar[(int)list1KartList[i]].transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2f, Camera.main.WorldToScreenPoint(new Vector3(0, -7, 0)).y, 10));
           kartlar[(int)list1KartList[i]].transform.rotation =Quaternion.identity;
        }
        // Update now lerps the human's cards into their slots.
        dagitKartlarBool = true;
        kartDagitSound.Play();
    }
  
    /// <summary>
    /// Runs every frame unless exitGameBool is set, and acts on the flags the other methods raise.
    /// The reveal and face-down branches are exclusive; kartlariGommek, the deal or redeal block
    /// and kartlariYerdenAl are each checked in turn on the same frame.
    /// </summary>
    void Update()
    {
        if (!exitGameBool)
        {
            #region p3Kartlarıdagit
            // Reveals the partner's 13 cards in a copy of the human's layout, shifted up: the
            // first seven slots are raised by 6.2 and the rest by 6.7, at scale 0.9.
            if (player3Kartlari)
            {
                for (int i = 0; i < 13; i++)
                {
                    kartlar[(int)p3eldekiList[i]].SetActive(true);
                    kartlar[(int)p3eldekiList[i]].GetComponent<SpriteRenderer>().enabled = true;
                    if (i >= 7)
                    {
                        // Only Y is cast to int, which truncates toward zero: a slot at y = -2.7
                        // becomes -2, so its target Y is -2 + 6.2 = 4.2.
                        kartlar[(int)p3eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p3eldekiList[i]].transform.position, new Vector3(player1KartTrans[terseCevirX + terseCevirZ * i].transform.position.x, (int)player1KartTrans[terseCevirX + terseCevirZ* i].transform.position.y + 6.7f, player1KartTrans[i].transform.position.z), oyunHizi * Time.deltaTime);

                    }
                    else
                    {
                        kartlar[(int)p3eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p3eldekiList[i]].transform.position, new Vector3(player1KartTrans[terseCevirX + terseCevirZ * i].transform.position.x, (int)player1KartTrans[terseCevirX + terseCevirZ * i].transform.position.y + 6.2f, player1KartTrans[i].transform.position.z), oyunHizi * Time.deltaTime);
                    }
                    kartlar[(int)p3eldekiList[i]].transform.rotation = Quaternion.Slerp(kartlar[(int)p3eldekiList[i]].transform.rotation, Quaternion.identity, oyunHizi * Time.deltaTime);
                    kartlar[(int)p3eldekiList[i]].transform.localScale = Vector3.Lerp(kartlar[(int)p3eldekiList[i]].transform.localScale, new Vector3(0.9f, 0.9f, 0.9f), (oyunHizi + 2) * Time.deltaTime);
                }
                // Cards come down from the top, so the reveal ends once card 0 is at or below slot
                // 0's Y + 7.5. With the slot at -2.7 that limit is 4.8, reached about 0.6 above
                // the 4.2 target; then the turn begins.
                if (kartlar[(int)p3eldekiList[0]].transform.position.y + 0.001f <= player1KartTrans[0].transform.position.y + 7.5f)
                {
                    player3Kartlari = false;
                    oynatSira();
                }
            }
            else if (player4Kartlari)
            {
                // Shows seat 3's cards down the left side by swapping axes: the target X comes
                // from the slot's truncated Y and the target Y from the slot's negated X plus 3.
                for (int i = 0; i < 13; i++)
                {
                    kartlar[(int)p4eldekiList[i]].GetComponent<SpriteRenderer>().enabled = true;
                    if (i >= 7)
                    {
                        kartlar[(int)p4eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p4eldekiList[i]].transform.position, new Vector3((int)player1KartTrans[i].transform.position.y + 2.0f, -player1KartTrans[i].transform.position.x + 3.0f, player1KartTrans[i].transform.position.z + 10.0f), oyunHizi * Time.deltaTime);
                        // The second Lerp keeps the X just computed and pulls Y and Z again, so a
                        // card settles into its column faster than it moves sideways.
                        kartlar[(int)p4eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p4eldekiList[i]].transform.position, new Vector3(kartlar[(int)p4eldekiList[i]].transform.position.x, -player1KartTrans[i].transform.position.x+3, player1KartTrans[i].transform.position.z + 10.0f), oyunHizi * Time.deltaTime);
                    }
                    else
                    {
                        kartlar[(int)p4eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p4eldekiList[i]].transform.position, new Vector3((int)player1KartTrans[i].transform.position.y +1.6f, -player1KartTrans[i].transform.position.x + 3.0f, player1KartTrans[i].transform.position.z + 10.0f), oyunHizi * Time.deltaTime);
                        kartlar[(int)p4eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p4eldekiList[i]].transform.position, new Vector3(kartlar[(int)p4eldekiList[i]].transform.position.x, -player1KartTrans[i].transform.position.x + 3, player1KartTrans[i].transform.position.z + 10.0f), oyunHizi * Time.deltaTime);
                    }
                    kartlar[(int)p4eldekiList[i]].transform.localScale = Vector3.Lerp(kartlar[(int)p4eldekiList[i]].transform.localScale, new Vector3(1.1f, 1.1f, 1.1f), (oyunHizi + 2) * Time.deltaTime);
                }
                // Card 12's target X is (int)(-3.5) + 2 = -1 for a front-row slot at -3.5; the
                // reveal ends once it is within xPay of that value on the left.
                if (kartlar[(int)p4eldekiList[12]].transform.position.x + 0.001f >= -1 - xPay )
                {
                    player4Kartlari = false;
                    oynatSira();
                }
            }
            #endregion
            #region kartlariGommekKapali...Geri Döner Gommelerini Görür.
            else if (gommeliKapaliKartlar)
            {
                // Moves the four face-down extra cards either to the bid winner's side
                // (kartGommekKapali) or to their table spots, with scale and rotation matching
                // those spots.
                for (int i = 0; i < 4; i++) {
                    if (kartGommekKapali)
                    {
                        GameObject.Find("yerdekiKapali" + i).transform.position = Vector3.Lerp(GameObject.Find("yerdekiKapali" + i).transform.position, new Vector3(gommeKapaliX, gommeKapaliY, 0), oyunHizi * Time.deltaTime);
                    }
                    else
                    {
                        GameObject.Find("yerdekiKapali" + i).transform.position = Vector3.Lerp(GameObject.Find("yerdekiKapali" + i).transform.position, yerdekiIlkKartTrans[i].transform.position, oyunHizi * Time.deltaTime);
                        GameObject.Find("yerdekiKapali" + i).transform.localScale = Vector3.Lerp(GameObject.Find("yerdekiKapali" + i).transform.localScale, yerdekiIlkKartTrans[i].transform.localScale, (oyunHizi + 2) * Time.deltaTime);
                        GameObject.Find("yerdekiKapali" + i).transform.rotation = Quaternion.Slerp(GameObject.Find("yerdekiKapali" + i).transform.rotation, yerdekiIlkKartTrans[i].transform.rotation, oyunHizi * Time.deltaTime);
                    }
                }
                // Arrival at the winner's side is tested on card 0 with a 0.2 margin in X and Y.
                // For a computer winner this also ends the exchange and starts play; for the
                // human, play is started elsewhere.
                if (kartGommekKapali == true)
                {
                    if (GameObject.Find("yerdekiKapali" + 0).transform.position.y >= gommeKapaliY - 0.2f && GameObject.Find("yerdekiKapali" + 0).transform.position.y <= gommeKapaliY + 0.2f)
                        if (GameObject.Find("yerdekiKapali" + 0).transform.position.x <= gommeKapaliX + 0.2f && GameObject.Find("yerdekiKapali" + 0).transform.position.x >= gommeKapaliX - 0.2f)
                        {
                            kartGommekKapali = false;
                            gommeliKapaliKartlar = false;
                            if (oyunSirasiKimde != 0)
                            {

                                GommeBitti = true;
                               
                                oyunaBaslat(secilenKozTipiNo, (int)oyunSirasiKimde);
                            }
                        }
                }
                else if (GameObject.Find("yerdekiKapali1").transform.position.y + 0.02 >= yerdekiIlkKartTrans[0].transform.position.y && GameObject.Find("yerdekiKapali1").transform.position.y - 0.02 <= yerdekiIlkKartTrans[0].transform.position.y)
                {
                    // When card 1 reaches the table height (within 0.02) the table step ends; for
                    // a computer winner it is chained straight into the move to that winner's
                    // side.
                    gommeliKapaliKartlar = false;
                    if (oyunSirasiKimde != 0)
                    {
                        kartGommekKapali = true;
                        gommeliKapaliKartlar = true;
                    }
                }
            }
            #endregion
            // Sends the four cards the human gave away to (0,7,0). Once card 0 is within 0.2 of
            // that point, they are replaced in the hand by the extra cards, the hand is dealt
            // again, and the face-down cards fly to the human's side.
            if (kartlariGommek)
            {
                for (int i = 0; i < 4; i++)
                {
                    GameObject.Find(gommeListe[i]).transform.position = Vector3.Lerp(GameObject.Find(gommeListe[i]).transform.position, new Vector3(0, 7, 0), oyunHizi * Time.deltaTime);
                }
                if (GameObject.Find(gommeListe[0]).transform.position.y >= 6.8f && GameObject.Find(gommeListe[0]).transform.position.y <= 7.2f)
                    if (GameObject.Find(gommeListe[0]).transform.position.x <= 0.2f && GameObject.Find(gommeListe[0]).transform.position.x >= -0.2f)
                    {
                        kartlariGommek = false;
                        int c = 0;
                        // Each card whose name is in gommeListe is replaced with the next extra
                        // card, dizi[48 + c], so four matches use up dizi[48..51] in order.
                        for (int i = 0; i < p1eldekiList.Count; i++) {
                            for(int j = 0; j < 4; j++)
                            {
                                if (kartlar[(int)p1eldekiList[i]].name == gommeListe[j])
                                {
                                    p1eldekiList[i] = dizi[dizi.Length - 4 + c];
                                    c++;
                                }

                            }
                        }
                        // Re-sorting by id puts the new cards in name order before they take
                        // slots; the suit grouping built in oyunKartDagit is not rebuilt.
                        p1eldekiList.Sort();
                        //4 Kartı Belirliyoruz Burda ki dızılyı kartlara atayıp o kartlardaki Player1hangi kartları varsa gommekapalı olmayanları saklar onun dışındakıleri saklar.(En Son Eklenen 4lü)
                        for (int i = 0; i < p1eldekiList.Count; i++)
                        {
                            kartlar[(int)p1eldekiList[i]].SetActive(true);
                            PlayerPrefs.SetFloat(kartlar[(int)p1eldekiList[i]].name, 0); //Kart gözükungü işaretlioyorı.
                            kartlar[(int)p1eldekiList[i]].transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2f, Camera.main.WorldToScreenPoint(new Vector3(0, -7, 0)).y, 10));
                            kartlar[(int)p1eldekiList[i]].transform.rotation =Quaternion.identity;
                        }
                        // With kartGommekKapali set, the deal animation waits until the face-down
                        // cards have reached (gommeKapaliX, gommeKapaliY).
                        dagitKartlarBool = true;
                        gommeliKapaliKartlar = true;
                        kartGommekKapali = true;
                    }
            }
            #region Kartları Tut  YeniDenDağıt
            // Set when a hand has been scored: it ends the game once the hand counter reaches
            // oyunSayisi, or else moves to the next hand.
            if (kartlariYenile)
            {
                // Score totals are then worked out by gameGUI.oyuncuPuanHesaplama, and oyunBitis
                // stays true.
                if (oyunSayisiSayac>= oyunSayisi) { //Bitiş   
                    Reklam.reklamShow();
                    oyunBitis = true;
                    gameGUI.oyuncuPuanHesaplama();
                    kartlariYenile = false;
                }
                else
                {
                    oyunSayisiSayac++;
                    oyunSirasiKimde++;
                    // The turn wraps past seat 2 in three-seat mode and past seat 3 otherwise;
                    // start1 then runs oyunuSifirlama, which sets it back to -1.
                    if (oyunSirasiKimde > 2 && oyunTipi == OyunTipi.dortOyun)
                    {
                        oyunSirasiKimde = 0;
                    }
                    else if (oyunSirasiKimde > 3)
                    {
                        oyunSirasiKimde = 0;
                    }
                    start1();
                    kartlariYenile = false;
                }
            }
            else if (dagitKartlarBool)
            {
                // The deal animation is held while the face-down extra cards are still moving to a
                // player.
                if (kartGommekKapali == false)
                {
                    int dongu=13;
                    if (oyunTipi == OyunTipi.dortOyun)
                    {
                        dongu = 16;
                    }
                    for (int i = 0; i < dongu; i++)
                    {
                       
                            kartlar[(int)p1eldekiList[i]].transform.position = Vector3.Lerp(kartlar[(int)p1eldekiList[i]].transform.position, player1KartTrans[i].transform.position, (oyunHizi + 3) * Time.deltaTime);
                            kartlar[(int)p1eldekiList[i]].transform.rotation = Quaternion.Slerp(kartlar[(int)p1eldekiList[i]].transform.rotation, player1KartTrans[i].transform.rotation, (oyunHizi + 3) * Time.deltaTime);
                            kartlar[(int)p1eldekiList[i]].transform.localScale = Vector3.Lerp(kartlar[(int)p1eldekiList[i]].transform.localScale, player1KartTrans[i].transform.localScale, (oyunHizi + 5) * Time.deltaTime);
                            // The deal is finished when the last card reaches its slot's Y from
                            // below; the test runs inside the loop, but that card only moves on
                            // the final pass.
                            if (kartlar[(int)p1eldekiList[p1eldekiList.Count-1]].transform.position.y + 0.0001f >= player1KartTrans[p1eldekiList.Count - 1].transform.position.y)
                            {
                                dagitKartlarBool = false;
                                dagitKartSayac++;
                                // The second completed deal in one hand follows the exchange in
                                // kartlariGommek. Each card in the hand that came from
                                // dizi[48..51] is raised by one unit, and its new Y is stored in
                                // yKonumGommeList.
                                if (dagitKartSayac == 2)//Yerdeki 4 kartı işaretleme
                                {
                                    yKonumGommeList = new float[4];
                                    int K = 0;
                                    for (int j = 48; j < 52; j++)
                                    {
                                        for (int k = 0; k < p1eldekiList.Count; k++)
                                        {
                                            if (kartlar[(int)p1eldekiList[k]].name == kartlar[dizi[j]].name)
                                            {
                                                string d = kartlar[(int)p1eldekiList[k]].name;
                                                GameObject.Find(d).transform.position = new Vector3(GameObject.Find(d).transform.position.x, GameObject.Find(d).transform.position.y + 1, GameObject.Find(d).transform.position.z);
                                                yKonumGommeList[K] = kartlar[(int)p1eldekiList[k]].transform.position.y;
                                                K++;
                                            }
                                        }
                                    }
                                    yerdekileriUsteCikar = true;
                                }
                            }
                    }
                }
            }
            // Sends the finished trick to the winner's corner. Once the last card is within 0.2 of
            // it, the cards are hidden and either the hand is scored or the next trick starts.
            if (kartlariYerdenAl)
            {
                for (int i = 0; i < yerdekiListKartList.Count; i++)
                {
                    GameObject.Find(kartlar[(int)yerdekiListKartList[i]].name).transform.position = Vector3.Lerp(GameObject.Find(kartlar[(int)yerdekiListKartList[i]].name).transform.position, new Vector3(ExitX, ExitY, 0), oyunHizi * Time.deltaTime);
                }
                // yerdekiListKartList must not be empty here, because its last entry is read.
                if (GameObject.Find(kartlar[(int)yerdekiListKartList[yerdekiListKartList.Count-1]].name).transform.position.y >= ExitY - 0.2f
                    && GameObject.Find(kartlar[(int)yerdekiListKartList[yerdekiListKartList.Count - 1]].name).transform.position.y <= ExitY + 0.2f)
                    if (GameObject.Find(kartlar[(int)yerdekiListKartList[yerdekiListKartList.Count-1]].name).transform.position.x <= ExitX + 0.2f
                        && GameObject.Find(kartlar[(int)yerdekiListKartList[yerdekiListKartList.Count - 1]].name).transform.position.x >= ExitX - 0.2f)
                    {
                        for (int i = 0; i < yerdekiListKartList.Count; i++)
                        {
                            kartlar[(int)yerdekiListKartList[i]].SetActive(false);
                        }
                        yerdekiListKartList.Clear();
                        kartlariYerdenAl = false;
                        kartiAlanSirasi = -1;
                        // The hand is over only when every seat's hand is empty; in three-seat
                        // mode p4eldekiList is never filled, so it counts as empty.
                        if (p1eldekiList.Count == 0 && p2eldekiList.Count == 0 && p3eldekiList.Count == 0 && p4eldekiList.Count == 0)
                        {// Oyunda Kalmayan Oyuncu İçin Puanlanıyor.
                            
                            // Scoring: a seat that took no tricks loses the bid amount. The bid
                            // winner also loses the bid amount if it took fewer tricks than bid;
                            // for example, a bid of 7 with 5 tricks taken scores -7. Any other
                            // seat keeps its trick count.
                            if (p1Puan == 0) p1Puan = -ihaleSayisi;
                            if (p2Puan == 0) p2Puan = -ihaleSayisi;
                            if (p3Puan == 0) p3Puan = -ihaleSayisi;
                            if (p4Puan == 0&&oyunTipi!=OyunTipi.dortOyun) p4Puan = -ihaleSayisi;
                            if (ihaleKazananSira == 0 && p1Puan < ihaleSayisi) p1Puan = -ihaleSayisi;
                            else if (ihaleKazananSira == 1 && p2Puan < ihaleSayisi) p2Puan = -ihaleSayisi;
                            else if (ihaleKazananSira == 2 && p3Puan < ihaleSayisi) p3Puan = -ihaleSayisi;
                            else if (ihaleKazananSira == 3 && p4Puan < ihaleSayisi) p4Puan = -ihaleSayisi;
                                
                            // One entry per seat per hand; in three-seat mode the entry for seat 3
                            // stays 0.
                            p1Toplama.Add(p1Puan);
                            p2Toplama.Add(p2Puan);
                            p3Toplama.Add(p3Puan);
                            p4Toplama.Add(p4Puan);
                          
                            kartlariYenile = true;
                        }
                        else
                        {
                            oyunSirasi();
                        }
                    }
            }
            #endregion
        }
    }
    /// <summary>
    /// Decides who wins a full trick. The highest trump wins if any trump was played; otherwise the
    /// highest card in the led suit wins. The winning position is turned into a seat through the s
    /// table of the seat that led, that seat's trick count goes up, it gets the next lead, and the
    /// cards are sent to its corner.
    /// </summary>
    public void kagitlarKimdeToplanacak()//Yerdeki Kartların 4 Tanesi beklendiğinde alan kişi
    {
        // The led suit is the letter of the card at position 0, the first card played.
        string lk = kartlar[(int)yerdekiListKartList[0]].name;
        lk = lk.Substring(0, 1);
      
        int ilkKagit=0;
        int enBüyükKagit = 0;
        int enbuyukHangiSorada=0;
        int sonKart=3;
        if (oyunTipi == OyunTipi.dortOyun) sonKart = 2;
        for (int k = 0; k <= sonKart; k++)
        {
            string alt = kartlar[(int)yerdekiListKartList[k]].name;
            alt = alt.Substring(0, 1);
            // The rank is the integer after the first letter of the name, and ranks are compared
            // as numbers.
            int deger = int.Parse(kartlar[(int)yerdekiListKartList[k]].name.Substring(1, kartlar[(int)yerdekiListKartList[k]].name.Length - 1));
            // enBüyükKagit = 0 means no trump seen yet, so this relies on ranks being positive.
            // Once a trump has been seen, later led-suit cards are no longer checked.
            if (alt == secilenKozTipi && deger > enBüyükKagit)
            {
                enBüyükKagit = deger;
                enbuyukHangiSorada = k;
            }
            else if (lk == alt && enBüyükKagit == 0 && deger > ilkKagit)
            { 
                ilkKagit = deger;
                kartiAlanSirasi = k;
            }
        }
      
        if (enBüyükKagit != 0)
        {
            kartiAlanSirasi = enbuyukHangiSorada;
        }
        // Example: seat 2 led, so ss = s3 = {2,3,0,1}. If position 0 wins, ss[2] = 0 matches, so
        // seat 2 takes the trick.
        int[] ss;
        if (oyunSiraBasi == 0) { ss = s1; }
        else if(oyunSiraBasi==1){ss = s2;}
        else if(oyunSiraBasi==2) { ss = s3; }
        else{ ss = s4; }

        // Each seat has its own exit corner: seat 0 bottom (0,-7), seat 1 right (5,2), seat 2 top
        // (0,7), seat 3 left (-5,2). In three-seat mode seat 2 uses the left corner.
        if (kartiAlanSirasi == ss[0])
        {
            ExitX = 0;
            ExitY = -7;
            p1Puan = p1Puan + 1;
            oyunSiraBasi = 0;
        }
        else if (kartiAlanSirasi == ss[1])
        {
            ExitX = 5;
            ExitY = 2;
            p2Puan = p2Puan + 1;
            oyunSiraBasi = 1;
        }
        else if (oyunTipi == OyunTipi.dortOyun)
        {
            if (kartiAlanSirasi == ss[2]) {
                ExitX = -5;
                ExitY = 2;
                p3Puan = p3Puan + 1;
                oyunSiraBasi = 2;
            }
        }
        else
        {
            if (kartiAlanSirasi == ss[2])
            {
                ExitX = 0;
                ExitY = 7;
                p3Puan = p3Puan + 1;
                oyunSiraBasi = 2;
            }
            else if (kartiAlanSirasi == ss[3])
            {
                ExitX = -5;
                ExitY = 2;
                p4Puan = p4Puan + 1;
                oyunSiraBasi = 3;
            }
        }
        // The rest of the trick, including scoring at the end of a hand, runs when the cards
        // arrive in Update.
        kartlariYerdenAl = true;
    }
    /// <summary>
    /// Called after a card is played or a trick is cleared. While the trick has fewer cards than
    /// there are seats it passes the turn on; once every seat has played it resolves the trick.
    /// </summary>
    public void oyunSirasi()
    {
        if (yerdekiListKartList.Count < oyuncuSayisi)
        {
            playerOfflineAktif = false;
            // An empty trick means a new one starts, so the turn goes to the leader; otherwise it
            // goes to the next seat.
            if (yerdekiListKartList.Count != 0)
            {
                oyunSirasiKimde += 1;
            }
            else
            {
                oyunSirasiKimde = oyunSiraBasi; //İlkKimdeyse
            }
            oynatSira();
        }
        else
        {
            kagitlarKimdeToplanacak();

        }
    }
    /// <summary>
    /// Wraps the turn back to seat 0 and tells the human or a computer seat to play by setting
    /// p1Aktif or playerOfflineAktif.
    /// </summary>
    public void oynatSira()
    {
        if (oyunSirasiKimde >= oyuncuSayisi)
        {
            oyunSirasiKimde = 0;
        }
        // In OyunTipi.eslerOyun2 mode the human also plays seat 2's cards when the human won the
        // bid.
        if (oyunSirasiKimde == 0||(oyunTipi==OyunTipi.eslerOyun2 && oyunSirasiKimde==2 && ihaleKazananSira==0))
        {
            p1Aktif = true;

        }
        else
        {
            playerOfflineAktif = true;
        }
    }
    /// <summary>
    /// Settles the bidding against the human's bid p1IhaleSayisi. Each computer seat bids from its
    /// hand, and the highest bid wins, with ties going to the earlier seat. Too low a top bid
    /// forces a contract on a rotating seat. Then either the human is asked for trump or a computer
    /// winner's exchange or play starts.
    /// </summary>
    public void ihaleSira(int p1IhaleSayisi)
    {
        List<float> tempList =new List<float>();
        int ihaleSayisix = 0;
        int secTipi = -1;
        // The human's bid is the bar to beat, and seat 0 wins unless a computer seat bids strictly
        // higher.
        int maxSayi = p1IhaleSayisi;
        ihaleKazananSira = 0;//default
        // Partner modes only let seat 1 bid, so the loop runs for i = 1 only.
        int kisi = (int)oyuncuSayisi;
        if (oyunTipi == OyunTipi.eslerOyun || oyunTipi == OyunTipi.eslerOyun2)
            kisi = 2;
        for (int i = 1; i < kisi; i++) {
            if (i == 1) { tempList = p2eldekiList; }
            else if (i == 2) { tempList = p3eldekiList; }
            else if (i == 3) { tempList = p4eldekiList; }
            int karo = 0, kupa = 0, maca = 0, sinek = 0;
            int kaSayi = 0, kSayi = 0, mSayi = 0, sSayi = 0;
            int JOzelAs = 0, JOzelKarga = 0;//Koz maça ozel sartlari
          
            // Counts cards and sums ranks per suit. The values 913 to 910 count as 13 to 10, and
            // 913 and 912 also add bonus points (in mode 1 only for suit "c").
            for (int k = 0; k < tempList.Count; k++)
            {
                string tem = kartlar[(int)tempList[k]].name;
                tem = tem.Substring(0, 1);
                int sayi = int.Parse(kartlar[(int)tempList[k]].name.Substring(1, kartlar[(int)tempList[k]].name.Length - 1));

                if (sayi == 913) { sayi = 13;
                    if (oyunTipi == 1) { if (tem == "c") { JOzelAs++; } }//Koz maça Asi ozel bonus 
                    else { JOzelAs++; }
                }
                else if (sayi ==912) { sayi = 12;
                    if (oyunTipi == 1) { if (tem == "c") { JOzelKarga++; } }//Koz maça Karga ozel bonus
                    else { JOzelKarga++; }
                }
                else if (sayi == 911) { sayi = 11; }
                else if (sayi == 910) { sayi =10; }
                if (tem == "a")
                {
                    karo = karo + 1;
                    kaSayi = kaSayi + sayi;
                   
                    
                }
                else if (tem == "b")
                {
                    kupa = kupa + 1;
                    kSayi = kSayi + sayi;
                    
                }
                else if (tem == "c")
                {
                    maca = maca + 1;
                    mSayi = mSayi + sayi;
                    
                }
                else if (tem == "d")
                {
                    sinek = sinek + 1;
                    sSayi = sSayi + sayi;
                   
                }
            }
            int toplam;
            int topI2 = 0;
            int secilenTip = 0;
            int secilenTipSayisi = 0;
            int max2 = -1;
            // Mode 1 always bids on suit 2. Other modes pick the suit with the largest rank sum;
            // on a tie the earlier suit stays, because the test is strictly greater.
            if (oyunTipi == 1) {
                secilenTip = 2;
            }
            else {
                for (int k = 0; k < 4; k++)
                {
                    if (k == 0) { toplam = kaSayi; secilenTipSayisi = karo; }
                    else if (k == 1) { toplam = kSayi; secilenTipSayisi = kupa; }
                    else if (k == 2) { toplam = mSayi; secilenTipSayisi = maca; }
                    else { toplam = sSayi; secilenTipSayisi = sinek; }
                    if (toplam > topI2)
                    {
                        topI2 = toplam;
                        secilenTip = k;
                        if (i == 1)
                            p2EnCokTip = k;
                        else if (i == 2)
                            p3EnCokTip = k;
                        else if (i == 3)
                            p4EnCokTip = k;
                        // max2 is the number of cards in the chosen suit and sets the bid length.
                        max2 = secilenTipSayisi;
                    }
                }
            }
            //Sıfır oyuncuda En fazla secildiği oyun tipi
            if (oyunTipi == 1) {
                ihaleSayisix = JOzelAs + JOzelKarga + maca / 2;//Koz maça İçin sadece Maçalar Gözükünce teklif artıyor...
            }
            else {
                // Bid = bonuses + half the suit length, rounded down, plus 2 in three-seat mode or
                // 3 in partner modes. Example: 913, 912 and 6 cards in the best suit make 1 + 1 +
                // 3 = 5, or 7 in three-seat mode.
                ihaleSayisix = JOzelAs + JOzelKarga + max2 / 2;
                if (oyunTipi == OyunTipi.dortOyun) { ihaleSayisix = ihaleSayisix + 2; }
                if (oyunTipi == OyunTipi.eslerOyun || oyunTipi == OyunTipi.eslerOyun2) { ihaleSayisix = ihaleSayisix + 3; }
            }
            // Strictly greater, so an equal bid does not take the lead from an earlier bidder.
            if (ihaleSayisix > maxSayi)
            {
                maxSayi = ihaleSayisix;
                ihaleKazananSira = i;
                secTipi = secilenTip;
            }
        }
        // The forced-contract seat wraps back to seat 0 after the last seat.
        if (ihalePasKalmaSirasi >= oyuncuSayisi) { ihalePasKalmaSirasi = 0; }
        // If the turn already sits with a computer seat, its most common suit is used as trump.
        if (oyunSirasiKimde == 1) { secilenKozTipiNo =  secTipi = p2EnCokTip; }
        else if (oyunSirasiKimde == 2) { secilenKozTipiNo =  secTipi = p3EnCokTip; }
        else if (oyunSirasiKimde == 3) { secilenKozTipiNo =  secTipi = p4EnCokTip; }
        //After İhale Gommelik...
        if ((maxSayi <= 6 && oyunTipi==OyunTipi.dortOyun) || (maxSayi <= 6 && oyunTipi == OyunTipi.eslerOyun) || (maxSayi <= 6 && maxSayi==4))
        {
            // Low top bids (6 or less in OyunTipi.dortOyun or OyunTipi.eslerOyun mode, or exactly
            // 4) force a contract of 7 on the rotating seat, which then moves on.
            ihaleSayisi = 7;
            oyunSirasiKimde = ihaleKazananSira = ihalePasKalmaSirasi;
            ihalePasKalmaSirasi += 1;
            maxSayi = 6;
        }
        else if (maxSayi <= 3)
        {
            //Durum Pek iyi değil Şuan ancak 4 alınabilecek tel alınıyor gommeliiiii
            ihaleSayisi = maxSayi = 4;
            // A top bid of 3 or less forces a contract of 4 on the rotating seat instead.
            oyunSirasiKimde = ihaleKazananSira = ihalePasKalmaSirasi;
            ihalePasKalmaSirasi += 1;
        }
        else
        {
            // A real top bid stands: the winner gets the turn and the trump from its best suit.
            ihaleSayisi = maxSayi; //Sıfır oyuncu İhale Sayısı
            oyunSirasiKimde = ihaleKazananSira; //İhaleyi Kazanan Oyun Sırasını da Alır...
            secilenKozTipiNo = secTipi;
        }
       // If yuksekIhaleSorgu is set and a computer seat has the turn, the ihaleGUI bid step is
       // shown again.
       if(yuksekIhaleSorgu && oyunSirasiKimde!=0)
        {
            ihaleGUI.ihaleSayisiScreenBool = true;
        }
        else if (oyunSirasiKimde == 0)
        {//Kendi İhalesini kazandıysa
            // When the human wins in three-seat mode, the extra cards will fly to the bottom of
            // the screen, and kartGommeBool is set.
            if (oyunTipi == OyunTipi.dortOyun)
            {
                gommeKapaliX = 0;
                gommeKapaliY = -7;
                kartGommeBool = true;
            }
            // In mode 1 the trump is fixed, so play starts at once; other modes ask the human for
            // trump.
            if (oyunTipi == 1)//Koz maça
            {
                oyunaBaslat(2, 0);//maça
            }
            else
            {
                ihaleGUI.ihaleKozTipiScreenBool = true;
            }
        }
        else
        {
            // A computer winner in three-seat mode gives away its four lowest-ranked cards,
            // replaces them with dizi[48..51] and shows those cards face down; the
            // gommeliKapaliKartlar animation then calls oyunaBaslat.
            if (oyunTipi == OyunTipi.dortOyun)
            {
                gommeliKapaliKartlar = true;
                if (oyunSirasiKimde == 1)
                {
                    tempList = p2eldekiList;
                    gommeKapaliX = 5;
                    gommeKapaliY = 2;
                }
                else if(oyunSirasiKimde == 2)
                {
                    tempList = p3eldekiList;
                    gommeKapaliX = -5;
                    gommeKapaliY = 2;
                }
                List<int> ssa = new List<int>();
                for (int k = 0; k < 16; k++)
                {
                    ssa.Add((int)tempList[k]);
                }
                // Sorted by the numeric rank after the suit letter; OrderBy keeps the original
                // order for equal ranks, so ssa[0..3] are the four lowest.
                ssa = ssa.OrderBy(T => int.Parse(kartlar[T].name.Substring(1))).ToList();
                int h = 0;
                for (int k = 0; k < 16; k++) {
                    for (int i = 0; i < 4; i++) {
                        if(oyunSirasiKimde == 1)
                        {
                            if (kartlar[(int)p2eldekiList[k]].name == kartlar[ssa[i]].name)
                            {
                                p2eldekiList[k] = dizi[dizi.Length - 4 + h];
                                h++;
                            }
                        }
                        else
                        {
                            if (kartlar[(int)p3eldekiList[k]].name == kartlar[ssa[i]].name)
                            {
                                p3eldekiList[k] = dizi[dizi.Length - 4 + h];
                                h++;
                            }
                        }
                    }
                }
                // The extra cards are activated with their sprites off, so only the face-down
                // objects are seen moving.
                for (int k = 48; k < 52; k++)
                {
                    kartlar[dizi[k]].SetActive(true);
                    kartlar[dizi[k]].GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            else
            {
                oyunaBaslat(secilenKozTipiNo, (int)oyunSirasiKimde);
            }
            
        }

    }
    /// <summary>
    /// Builds dizi as a random permutation of 0..51. Each slot draws numbers until one is not
    /// already among dizi[0..50], then the value at slot 51 is swapped with a random earlier slot.
    /// </summary>
    public void OyuncuKagitBelirle()
    {//Oyuna baslarken 4 oyuncunun kartlarını rastgele belirliyoruz....
        // A new array starts as all zeros, and that matters for the search below.
        dizi = new int[52];
        for (int i = 0; i < 52; i++)
        {
            while (true)
            {
                // Range(int, int) excludes its upper bound, so this draws 0..51.
                int yeniSayi = UnityEngine.Random.Range(0, 52);//Diziden Verdiğimiz sayı arasında sayı Üretmez...Sonuncusu Hariç
                j = 0;
                // Only dizi[0..50] are searched. Because unfilled slots still hold 0, the value 0
                // counts as taken for every slot before the last, so dizi[51] always ends up 0.
                while (j < 51)
                {
                    if (dizi[j] == yeniSayi)
                        break;
                    else
                    {
                        j++;
                    }
                }
                // j reaching 51 means the number was not found, so it is stored and the next slot
                // is filled.
                if (j == 51)
                {
                    dizi[i] = yeniSayi;
                    break;
                }
            }

        }
        // Range(0, 51) picks slot 0..50. Swapping it with slot 51 moves card 0 from its fixed last
        // place to a random one.
        int tempRand = UnityEngine.Random.Range(0, 51);
        int tempC = dizi[51];
        int tempM = dizi[tempRand];
        dizi[51] = tempM;
        dizi[tempRand] = tempC;
    }
}
