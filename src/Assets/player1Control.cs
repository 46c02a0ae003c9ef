/*
 * Handles the local player's card taps. KartBasma checks the tapped card against the suit and
 * trump rules; if it is allowed, Update animates it onto the table, moves it from the hand list to
 * yerdekiListKartList and calls oyunSirasi. KartBasmaGomme toggles cards into gommeListe for
 * burying, and Update runs the raise and lowering animations that end by setting GommeBitti. A
 * refused card is dimmed by kartSecilemezAnim and flagged through returnBool. Card names hold the
 * suit in the first character and an integer rank in the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class player1Control : MonoBehaviour {
	
	bool kartBasBool = false, blofCevapScreen, yerdekiBlofBak, blofSoruScreen;
	public Transform player1YerPos;

	float offlineBlofTime, offlineBlofTimeMax, yerdekiZKonum=0.04f;
	public GameScreenController gameScreenController;
	List<float> kazanKartList = new List<float>();
	/// <summary>
	/// pOList is the hand list of the player whose turn it is, assigned by KartBasma. It is the
	/// same list object, so removals through GameScreenController's list show up here too.
	/// </summary>
	List<float> pOList = new List<float>();
	public AudioSource kartSecilmezSound;
	public AudioSource kartAtSound;
	
	string yereAtilanKartAdi;
	float timeYerde, yerdeKonumY;
	string yereAtilanIlkKartTipi;
	/// <summary>
	/// The rule helpers set returnBool to refuse the current tap. enDusukKozuAtReturn reports the
	/// same refusal for enDusukKozuAt alone.
	/// </summary>
	bool returnBool, kartSecilemezBool, enDusukKozuAtReturn;
	
	bool yerdekileriUsteCikarAnim=false;
	
	float eldekiSecilenNo;
	float yKonumGomme;
	
	string gommeSecilenKart;

	void Start () {
		kartBasBool = false;
		kazanKartList.Clear();
	}

	void Update () {
		if(!gameScreenController.exitGameBool){
			
			// Throw animation: each frame, scale, rotation and position ease toward the table slot
			// at a rate scaled by oyunHizi.
			if(kartBasBool && yereAtilanKartAdi != string.Empty){
				
				GameObject.Find(yereAtilanKartAdi).transform.localScale =  Vector3.Lerp(GameObject.Find(yereAtilanKartAdi).transform.localScale, 
				                                                                         new Vector3(1.2f, 1.2f, 1.2f),
				                                                                         (gameScreenController.oyunHizi+2) * Time.deltaTime);
				GameObject.Find (yereAtilanKartAdi).transform.rotation =  Quaternion.Slerp(GameObject.Find(yereAtilanKartAdi).transform.rotation,
				                                                                           player1YerPos.transform.rotation,
				                                                                           gameScreenController.oyunHizi * Time.deltaTime);
				GameObject.Find(yereAtilanKartAdi).transform.position =  Vector3.Lerp(GameObject.Find(yereAtilanKartAdi).transform.position, 
				                                                                      new Vector3(0,yerdeKonumY,GameObject.Find(yereAtilanKartAdi).transform.position.z),
				                                                                      gameScreenController.oyunHizi* Time.deltaTime);
				if(GameObject.Find (yereAtilanKartAdi).transform.position.y >=0){
					// Once the card crosses y 0, its depth snaps to yerdekiZKonum, since a Lerp
					// factor of 1 returns the target.
					GameObject.Find (yereAtilanKartAdi).transform.position = Vector3.Lerp (GameObject.Find (yereAtilanKartAdi).transform.position, new Vector3 (GameObject.Find (yereAtilanKartAdi).transform.position.x, GameObject.Find (yereAtilanKartAdi).transform.position.y, yerdekiZKonum),1.0f);
					// Lerp only approaches yerdeKonumY, so arrival is accepted within 0.001. The
					// card is then recorded and the turn passes on.
					if(GameObject.Find(yereAtilanKartAdi).transform.position.y >= yerdeKonumY -0.001){
						if(GameObject.Find(yereAtilanKartAdi).transform.position.y <= yerdeKonumY +0.001){
							kartiYerdekiListeyeEkle();
							kartBasBool=false;
							gameScreenController.oyunSirasi();
						}
					}
				}
			}

			// Refusal fade: every hand card's alpha rises by the frame time until all reach 1, so
			// a card dimmed to 0.1 recovers in about 0.9 seconds.
			if(kartSecilemezBool){ //kart seçim olayı
				
				bool iptal=true;
				
				foreach(float i in pOList){
					float x = GameObject.Find(gameScreenController.kartlar[(int)i].name).
						GetComponent<SpriteRenderer>().material.color.a;
					
					if(x < 1.0f){
						GameObject.Find(gameScreenController.kartlar[(int)i].name).
							GetComponent<SpriteRenderer>().material.color = new Color(1.0f,1.0f,1.0f,x+Time.deltaTime);
						
						iptal=false;
					}else{
						GameObject.Find(gameScreenController.kartlar[(int)i].name).
							GetComponent<SpriteRenderer>().material.color = new Color(1.0f,1.0f,1.0f,1.0f);
					}
				}
				if(iptal){
					kartSecilemezBool=false;
				}
			}
			
			// Raises the chosen bury card. The target is 0.5 above its current y on every frame,
			// so the card keeps moving until it reaches yKonumGomme+0.5, where it is clamped.
			if(gameScreenController.kartSecimiGommeBool){
				GameObject.Find(gommeSecilenKart).gameObject.transform.position =  Vector3.Lerp(GameObject.Find(gommeSecilenKart).gameObject.transform.position, 
				                                                                                new Vector3(GameObject.Find(gommeSecilenKart).gameObject.transform.position.x,
				            GameObject.Find(gommeSecilenKart).gameObject.transform.position.y+0.5f,
				                                                                                       GameObject.Find(gommeSecilenKart).gameObject.transform.position.z),
				                                                                                (gameScreenController.oyunHizi - 1) * Time.deltaTime);

				if(GameObject.Find(gommeSecilenKart).gameObject.transform.position.y >= yKonumGomme+0.5f){
					GameObject.Find(gommeSecilenKart).gameObject.transform.position = new Vector3(GameObject.Find(gommeSecilenKart).gameObject.transform.position.x,
					                                                                              yKonumGomme+0.5f,
					                                                                              GameObject.Find(gommeSecilenKart).gameObject.transform.position.z);
					gameScreenController.kartSecimiGommeBool=false;
				}
			}
			
			// Moves the cards at dizi 48 to 51 down. When the first passes one unit below its
			// yKonumGommeList entry, all four snap to their own entry minus 1 and GommeBitti is
			// set, which routes later taps to KartBasma.
			if(gameScreenController.yerdekileriUsteCikar){
				for(int i=48; i<52; i++){
					string kartName = gameScreenController.kartlar[gameScreenController.dizi[i]].gameObject.name;
					GameObject.Find(kartName).gameObject.transform.position =  Vector3.Lerp(GameObject.Find(kartName).gameObject.transform.position,
					                                                                        new Vector3(GameObject.Find(kartName).gameObject.transform.position.x,
					            GameObject.Find(kartName).gameObject.transform.position.y-1.0f,GameObject.Find(kartName).gameObject.transform.position.z),
					                                                                        Time.deltaTime/2);
				}
				if(GameObject.Find(gameScreenController.kartlar[gameScreenController.dizi[48]].gameObject.name).gameObject.transform.position.y <= gameScreenController.yKonumGommeList[0]-1){
					for(int i=48; i<52; i++){
						string kartName = gameScreenController.kartlar[gameScreenController.dizi[i]].gameObject.name;
						GameObject.Find(kartName).gameObject.transform.position = new Vector3(GameObject.Find(kartName).gameObject.transform.position.x,
						                                                                      gameScreenController.yKonumGommeList[i-48]-1,
						                                                                      GameObject.Find(kartName).gameObject.transform.position.z);
					}
					gameScreenController.yerdekileriUsteCikar=false;
					gameScreenController.GommeBitti=true;
				}
			}
		}
	}
	/// <summary>
	/// Finds the played card's index in pOList and removes that index from p1eldekiList or
	/// p3eldekiList. This works because pOList refers to that same list object.
	/// </summary>
	void kartiYerdekiListeyeEkle(){
		for(int x=0; x<pOList.Count; x++){
			if(gameScreenController.kartlar[(int)pOList[x]].gameObject.name == yereAtilanKartAdi){
				gameScreenController.yerdekiListKartList.Add(pOList[x]);
				if(gameScreenController.oyunSirasiKimde==0){
					gameScreenController.p1eldekiList.RemoveAt(x);
				}else if(gameScreenController.oyunSirasiKimde==2){
					gameScreenController.p3eldekiList.RemoveAt(x);
				}
				break;
			}
		}
	}

	//gömme için
	public void KartBasmaGomme(string kartAdi){
		// Ignored while a raise animation runs. Tapping a card already in gommeListe lowers it by
		// 0.5 and removes it. A new card is added and raised only while fewer than four are
		// chosen.
		if(!gameScreenController.kartSecimiGommeBool){
			gommeSecilenKart=kartAdi;
			yKonumGomme = GameObject.Find(gommeSecilenKart).transform.position.y;
			bool ayniKartTekrarSecilsin=false;
			for(int holder=0; holder<gameScreenController.gommeListe.Count; holder++){
				if(gameScreenController.gommeListe[holder] == gommeSecilenKart){
					GameObject.Find(gommeSecilenKart).transform.position = new Vector3(GameObject.Find(gommeSecilenKart).transform.position.x,
					                                                                   GameObject.Find(gommeSecilenKart).transform.position.y-0.5f,
					                                                                   GameObject.Find(gommeSecilenKart).transform.position.z);
					gameScreenController.gommeListe.Remove(gommeSecilenKart);
					ayniKartTekrarSecilsin=true;
				}
			}
			if(gameScreenController.gommeListe.Count<4 && !ayniKartTekrarSecilsin){
				gameScreenController.gommeListe.Add(kartAdi);
				gameScreenController.kartSecimiGommeBool = true;
			}
		}
	}



	/// <summary>
	/// Sets up the throw target, then either refuses the tap or starts the throw. A yerdeKonumY of
	/// 2 is where the Update animation stops.
	/// </summary>
	public void KartBasma(string kartAdi){
		yereAtilanKartAdi=kartAdi;
		yerdeKonumY=2;
		returnBool=false;
	
		// oyunSiraBasi picks the seat order array, and any value above 2 falls to s4. The array's
		// entry for the current turn indexes the depth and angle tables.
		int [] dizi=gameScreenController.s1;
		
		if(gameScreenController.oyunSiraBasi==0){
			dizi=gameScreenController.s1; 
		}
		else if(gameScreenController.oyunSiraBasi==1){
			dizi=gameScreenController.s2; 
		}
		else if(gameScreenController.oyunSiraBasi==2){
			dizi=gameScreenController.s3; 
		}
		else{
			dizi=gameScreenController.s4; 
		}
		
		yerdekiZKonum = gameScreenController.yerdekiZKonum[dizi[(int)gameScreenController.oyunSirasiKimde]];
		player1YerPos.transform.eulerAngles=gameScreenController.yerdekiKartPos[dizi[(int)gameScreenController.oyunSirasiKimde]];
		// For turns other than 0 and 2, pOList keeps the list from the previous call.
		if(gameScreenController.oyunSirasiKimde==0){
			pOList=gameScreenController.p1eldekiList;
		}
		else if(gameScreenController.oyunSirasiKimde==2){
			pOList=gameScreenController.p3eldekiList;
		}
		
		bool eldeVarMi=false;
		
		for(int i=0; i<pOList.Count; i++){
			if(gameScreenController.kartlar[(int)pOList[i]].name == kartAdi){
				eldeVarMi=true;
				break;
			}
		}
		// A card not in the current hand is ignored, with no sound or dimming.
		if(!eldeVarMi){
			return;
		}
		
		// Rules apply only on turn 0, or on turn 2 in eslerOyun2. On any other turn the method
		// ends here and the card is not played.
		if((gameScreenController.oyunSirasiKimde==0) || (gameScreenController.oyunTipi==OyunTipi.eslerOyun2 && gameScreenController.oyunSirasiKimde==2 )){
			
			// With cards on the table, the first one sets the led suit, and yereTipAyni counts the
			// hand's cards of that suit.
			if(gameScreenController.yerdekiListKartList.Count >0){
				yereAtilanIlkKartTipi =  gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[0]].name.Substring(0,1);
				
				float yereTipAyni=0;
				
				bool yereAtilanKoz=false; //eldeki kozdan atacağı için ilk attığı kart koz olabilir.
				if(yereAtilanIlkKartTipi == gameScreenController.secilenKozTipi){
					yereAtilanKoz=true;
				}
				
				for(int x=0; x<pOList.Count; x++){
					string atilanKartTip = gameScreenController.kartlar[(int)pOList[x]].
						name.Substring(0,1);
					
					if(yereAtilanIlkKartTipi == atilanKartTip ){
						yereTipAyni++;
					}
				}
				
				// When the hand holds the led suit, a higher card of that suit is required if one
				// is held, in two cases: the led suit is trump, or no trump is on the table. If a
				// trump was already played on a non-trump lead, any card of the led suit is
				// allowed.
				if(yereTipAyni > 0){
					if(yereAtilanKoz){//tipayni aynı koz ve durum.
						ilkTipAyniYuksekAtmak(kartAdi);
					}
					else{
						int kozSayac=-1; int kozHolder=0;
						for(int j=0; j<gameScreenController.yerdekiListKartList.Count; j++){
							string tip = gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[j]].name.Substring(0,1);
							int kartNo = int.Parse(gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[j]].
							                       name.Substring(1, gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[j]].
							                       name.Length-1));
							if(gameScreenController.secilenKozTipi==tip && kartNo>kozSayac){
								kozSayac=kartNo;
								kozHolder++;
							}
						}
						if(kozHolder>0){//koz oyunda var.
							ilkAtilanTiptenAynisiAt(kartAdi);
						}else{//koz oyunda yok
							ilkTipAyniYuksekAtmak(kartAdi);
						}
					}
				}else{
					// Without the led suit, a held trump must be played. If trumps are already on
					// the table, yereKozSayi is their highest rank, and the trump must also beat
					// it when the hand can.
					int eldekiKozSayisi=0;
					for(int h=0; h<pOList.Count; h++){
						string tip = gameScreenController.kartlar[(int)pOList[h]].name.Substring(0,1);
						if(gameScreenController.secilenKozTipi == tip){
							eldekiKozSayisi++;
						}
					}
					if(eldekiKozSayisi > 0){//koz geceleyebilir.
						int yereKozSayi=-1; int kozHolder=0;
						for(int j=0; j<gameScreenController.yerdekiListKartList.Count; j++){
							string tip = gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[j]].name.Substring(0,1);
							int kartNo = int.Parse(gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[j]].
							                       name.Substring(1, gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[j]].
							                       name.Length-1));
							if(gameScreenController.secilenKozTipi==tip && kartNo>yereKozSayi){
								yereKozSayi=kartNo;
								kozHolder++;
							}
						}
						if(yereKozSayi != -1){//onların geçirdiği kozlar var.
							enDusukKozuAt(kartAdi);
							if(enDusukKozuAtReturn)
								return;
							// Switching the led suit to trump makes ilkTipAyniYuksekAtmak compare
							// against the highest trump on the table.
							yereAtilanIlkKartTipi=gameScreenController.secilenKozTipi;//geçirilen kozdan yüksek koz varsa o atılır.
							ilkTipAyniYuksekAtmak(kartAdi);
						}else{//geçirilmiş koz yok
							enDusukKozuAt(kartAdi);
							if(enDusukKozuAtReturn)
								return;
						}
					}else{//geçirecek koz yok.
						//serbest atacak
					}
				}
			}
			else if(kartAdi.Substring(0,1)==gameScreenController.secilenKozTipi && (gameScreenController.oyunSirasiKimde==2 ? gameScreenController.p3Puan : gameScreenController.p1Puan)==0){
				// On an empty table, a trump lead is refused while the tapping side's puan value
				// is 0 (p3Puan on turn 2, otherwise p1Puan).
				kartSecilemezAnim(kartAdi);
				return;
			}
			
			// Any helper refusal ends here, leaving the card in hand and p1Aktif unchanged.
			if(returnBool)
				return;
			
			// Setting p1Aktif to false blocks further taps in kartDokun until it is set again.
			// kartBasBool starts the Update throw animation.
			gameScreenController.p1Aktif=false;
			kartBasBool=true;
			kartAtSound.Play();
			PlayerPrefs.SetFloat(kartAdi,1.0f); //atılacak kart seçildiği için boşluğa alındı.
		}
	}
	/// <summary>
	/// Accepts the tap when the tapped card is a trump, because the loop breaks on it. Otherwise,
	/// on reaching the last hand card, the tap is refused if the last trump seen had a rank above
	/// 0. Example: the hand is trump 3, other 5, trump 9, and other 5 is tapped. The last index
	/// holds trump 9, and 9 &gt; 0, so the tap is refused.
	/// </summary>
	void enDusukKozuAt(string kartAdi){
		int yereKozSayi=0;
		enDusukKozuAtReturn=false;
		for(int count=0; count<pOList.Count; count++){
			
			string tip = gameScreenController.kartlar[(int)pOList[count]].name.Substring(0,1);
			int kartNo = int.Parse(gameScreenController.kartlar[(int)pOList[count]].
			                       name.Substring(1, gameScreenController.kartlar[(int)pOList[count]].name.Length-1));
			                       
			if(gameScreenController.secilenKozTipi==tip){
				yereKozSayi=kartNo;
				if(kartAdi == gameScreenController.kartlar[(int)pOList[count]].name){
					break;
				}
			}
			if(pOList.Count - 1 == count && yereKozSayi>0 ){
				kartSecilemezAnim(kartAdi);
				enDusukKozuAtReturn=true;
				returnBool=true;
			}
		}
	}
	/// <summary>
	/// The caller ensures the hand holds the led suit. Only a tapped card of that suit breaks the
	/// loop; any other card reaches the last index and is refused.
	/// </summary>
	void ilkAtilanTiptenAynisiAt(string kartAdi){//ilktip koz değil
		for(int count=0; count<pOList.Count; count++){
			string tip = gameScreenController.kartlar[(int)pOList[count]].name.Substring(0,1);
			if(yereAtilanIlkKartTipi==tip && kartAdi == gameScreenController.kartlar[(int)pOList[count]].name){
				break;
			}
			else if(pOList.Count - 1 == count ){
				kartSecilemezAnim(kartAdi);
				returnBool=true;
			}
		}
	}
	/// <summary>
	/// Works in two passes. If the hand holds led-suit cards above ustSayi, the first pass accepts
	/// only those. Otherwise the second pass accepts any card of the led suit.
	/// </summary>
	void ilkTipAyniYuksekAtmak(string kartAdi){
		float tipAyni=0;
		bool kartaBasildi=false;

		// Example: the table holds led 7 and led 4, and the hand holds led 3 and led 10. ustSayi
		// becomes 7, and only led 10 passes the first loop.
		int ustSayi=0;
		//koz geçme yüksek veya esit atılabilecek için ustsayıyı hesaplralım. en yüksek kartı bulduk.
		for(int i=0; i<gameScreenController.yerdekiListKartList.Count; i++){
			string tip = gameScreenController.kartlar[(int)		   gameScreenController.yerdekiListKartList[i]].name.Substring(0,1);
			int kartNo = int.Parse(gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[i]].
			                       name.Substring(1, gameScreenController.kartlar[(int)gameScreenController.yerdekiListKartList[i]].
			                       name.Length-1));
			if(ustSayi < kartNo && yereAtilanIlkKartTipi==tip){
				ustSayi=kartNo;
			}
		}


		for(int count=0; count<pOList.Count; count++){
			string tip = gameScreenController.kartlar[(int)pOList[count]].name.Substring(0,1);
			string no= gameScreenController.kartlar[(int)pOList[count]].
				name.Substring(1, gameScreenController.kartlar[(int)pOList[count]].name.Length-1);

			if(ustSayi < int.Parse(no) && yereAtilanIlkKartTipi==tip){
				tipAyni++;
				if(kartAdi == gameScreenController.kartlar[(int)pOList[count]].name){
					kartaBasildi=true;
					break;
				}
			}
			// Reaching the last index with higher cards counted means the tapped card was not
			// among them, since a match breaks out first.
			if(pOList.Count - 1 == count  && tipAyni>0){
				kartSecilemezAnim(kartAdi);
				returnBool=true;
			}
		}

		if(!kartaBasildi){
			for(int count=0; count<pOList.Count; count++){
				string tip = gameScreenController.kartlar[(int)pOList[count]].name.Substring(0,1);
				if(yereAtilanIlkKartTipi==tip && kartAdi == gameScreenController.kartlar[(int)pOList[count]].name){
					break;
				}
				else if(pOList.Count - 1 == count ){
					kartSecilemezAnim(kartAdi);
					returnBool=true;
				}
			}
		}
	}
	/// <summary>
	/// Dims only the tapped card, to alpha 0.1. The Update fade then restores every card in pOList.
	/// </summary>
	void kartSecilemezAnim(string kartAdi){
		kartSecilmezSound.Play();
		GameObject.Find(kartAdi).GetComponent<SpriteRenderer>().material.color = new Color(1.0f,1.0f,1.0f, 0.1f);
		kartSecilemezBool=true;
	}
}
