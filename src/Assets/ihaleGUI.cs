/*
 * Draws the bidding overlays with Unity's immediate-mode GUI and forwards each choice to
 * GameScreenController. OnGUI shows one panel at a time. The static ihaleSayisiScreenBool and
 * ihaleKozTipiScreenBool flags, or the card-burying state, pick which: bid numbers with a pass
 * button, four suit buttons, or a confirm button for buried cards. Each click clears its panel's
 * flag, so the panel is gone on the next GUI pass.
 */
using UnityEngine;

public class ihaleGUI : MonoBehaviour {

	int ihaleBasSayisi=5;
	int ihaleSonSayisi=14;
	int ihalePasSayisi=3;

	public static bool ihaleSayisiScreenBool=false;
	public static bool ihaleKozTipiScreenBool=false;
	int sH;
	int sW;

	public GUISkin ihaleScreenSkin;
	public GUISkin ihaleKozTipiScreenSkin;

	public GUISkin KaroSkin;
	public GUISkin KupaSkin;
	public GUISkin MacaSkin;
	public GUISkin SinekSkin;

	public GameScreenController gameScreenController;
	public LocalizationManager lm;
	public loadingscreen LoadingScreen;

	public AudioSource butonSes;
	void Start () {
		sH=Screen.height; 
		sW=Screen.width;
		ekranSizeHesaplama();
	}
	
	
	void Update () {
	
	
	}
	
	public void OnGUI(){
		// Nothing is drawn while exitGameBool is set or LoadingScreen.async is non-null.
		if(!gameScreenController.exitGameBool && LoadingScreen.async==null){
			if(ihaleSayisiScreenBool){
				GUI.skin=ihaleScreenSkin;
				// By default the grid covers bids 5 to 13, and the three listed game types shift
				// it to 7 to 15. A pass always sends 0.
				ihaleBasSayisi=5;
				ihaleSonSayisi=14;
				ihalePasSayisi=0;

				if(gameScreenController.oyunTipi==OyunTipi.dortOyun || gameScreenController.oyunTipi==OyunTipi.eslerOyun || gameScreenController.oyunTipi==OyunTipi.eslerOyun2){
					ihaleBasSayisi=7;
					ihaleSonSayisi=16;
					ihalePasSayisi=0;
				}

				int yükselti=1;
				
				// Each pass of the loop draws one row of three consecutive bids, so rows start at
				// 5, 8 and 11, or at 7, 10 and 13. Row heights come from the screen size: at
				// 1920x1080 the rows sit at y 154, 310 and 466.
				for(int sayac=ihaleBasSayisi; sayac<ihaleSonSayisi; sayac+=3){
					if(sayac==ihaleBasSayisi){
						yükselti=sH/7;
					}
					else if(sayac==8 || (gameScreenController.oyunTipi==OyunTipi.dortOyun && sayac==10) || (gameScreenController.oyunTipi==OyunTipi.eslerOyun && sayac==10) || (gameScreenController.oyunTipi==OyunTipi.eslerOyun2 && sayac==10)){
						yükselti=sH/7+sH/10+sW/40;
					}
					else{
						yükselti=sH/7+sH/5+sW/20;
					}
					
					string ihale;
					// A value not above the current ihaleSayisi shows an X in the other skin, and
					// clicking it only plays the sound.
					if(sayac > gameScreenController.ihaleSayisi){
						GUI.skin=	ihaleScreenSkin;
						ihale = string.Empty + sayac;
					}else{
						GUI.skin=	ihaleKozTipiScreenSkin;
						ihale = "X";
					}

					if(GUI.Button((new Rect(sW/2-sH/13-sH/20, yükselti, sH/13, sH/13)), ihale)) {
						butonSes.Play();
						if(sayac > gameScreenController.ihaleSayisi){
							ihaleSayisecimi(sayac);
						}
					}
					if(sayac + 1 > gameScreenController.ihaleSayisi){
						GUI.skin=	ihaleScreenSkin;
						ihale = string.Empty + (sayac + 1);
					}else{
						GUI.skin=	ihaleKozTipiScreenSkin;
						ihale = "X";
					}
					if(GUI.Button((new Rect(sW/2-sH/13/2, yükselti, sH/13, sH/13)), ihale)) {
						butonSes.Play();
						if(sayac + 1 > gameScreenController.ihaleSayisi){
							ihaleSayisecimi(sayac+1);
						}
					}
					if(sayac + 2 > gameScreenController.ihaleSayisi){
						GUI.skin=	ihaleScreenSkin;
						ihale = string.Empty + (sayac + 2);
					}else{
						GUI.skin=	ihaleKozTipiScreenSkin;
						ihale = "X";
					}
					if(GUI.Button((new Rect(sW/2+sH/20, yükselti, sH/13, sH/13)), ihale)) {
						butonSes.Play();
						if(sayac + 2 > gameScreenController.ihaleSayisi){
							ihaleSayisecimi(sayac+2);
						}
					}
				}
				// The pass button spans the width of the three bid columns, centred horizontally
				// just below mid-screen.
				if(GUI.Button((new Rect(sW/2-(sH/13*3+sH/20/2)/2, sH/2.03f, sH/13*3+sH/20/2, sH/20)),lm.instance.GetWord("pas"))) {
					butonSes.Play();
					ihaleSayisecimi(ihalePasSayisi);
				}
			}
			else if(ihaleKozTipiScreenBool){
				// The suit buttons form a 2x2 grid, and each passes its index, 0 to 3, to
				// oyunaBaslat.
				GUI.skin=	KaroSkin;//background olarak kullanıyorum
				if(GUI.Button((new Rect(sW/2-sH/10-sH/20, sH/6, sH/10, sH/10)),string.Empty)) {
					butonSes.Play();
					ihaleKozTipiScreenBool=false;
					gameScreenController.oyunaBaslat(0,0);
				}
				
				GUI.skin=	KupaSkin;//background olarak kullanıyorum
				if(GUI.Button((new Rect(sW/2+sH/20, sH/6, sH/10, sH/10)),string.Empty)) {
					butonSes.Play();
					ihaleKozTipiScreenBool=false;
					gameScreenController.oyunaBaslat(1,0);
				}
				
				GUI.skin=	MacaSkin;//background olarak kullanıyorum
				if(GUI.Button((new Rect(sW/2-sH/10-sH/20, sH/6+sH/8, sH/10, sH/10)),string.Empty)) {
					butonSes.Play();
					ihaleKozTipiScreenBool=false;
					gameScreenController.oyunaBaslat(2,0);
				}
				
				GUI.skin=	SinekSkin;//background olarak kullanıyorum
				if(GUI.Button((new Rect(sW/2+sH/20, sH/6+sH/8, sH/10, sH/10)),string.Empty)) {
					butonSes.Play();
					ihaleKozTipiScreenBool=false;
					gameScreenController.oyunaBaslat(3,0);
				}
			}
			else if(gameScreenController.oyunTipi==OyunTipi.dortOyun && gameScreenController.ihaleKazananSira==0 && gameScreenController.kartGommeBool){
				GUI.skin=ihaleScreenSkin;
				// The confirm button is live only once four cards are chosen. With fewer, the same
				// spot shows a prompt whose click is ignored.
				if(gameScreenController.gommeListe.Count >= 4){
					if(GUI.Button((new Rect(sW/2-sH/6, sH/2-sH/5, sH/3, sH/10)),lm.instance.GetWord("kartlariGom"))) {
						butonSes.Play();
						gameScreenController.kartGommeBool=false;
						gameScreenController.kartlariGommek=true;
					}
				}else{
					GUI.Button((new Rect(sW/2-sH/6, sH/2-sH/5, sH/3, sH/10)),lm.instance.GetWord("kartlariSeciniz"));
				}
			}
		}
	}
	
	/// <summary>
	/// A bid above the pass value sets yuksekIhaleSorgu and a pass clears it. The grid is hidden
	/// before ihaleSira receives the value.
	/// </summary>
	void ihaleSayisecimi(int ihale){
		if(ihalePasSayisi < ihale){
			gameScreenController.yuksekIhaleSorgu=true;
		}else{
			gameScreenController.yuksekIhaleSorgu=false;
		}
		ihaleSayisiScreenBool=false;
		gameScreenController.ihaleSira(ihale);
	}
	/// <summary>
	/// This runs once from Start, so font sizes do not follow later resolution changes. At 1080
	/// pixels high they become 36 and 43.
	/// </summary>
	void ekranSizeHesaplama(){
		ihaleScreenSkin.button.fontSize=sH/30;
		ihaleKozTipiScreenSkin.button.fontSize=sH/25;
	}
}
