using UnityEngine;

public class kartDokun : MonoBehaviour {
	public GameScreenController gameScreenController;
	void OnMouseDown () {
		if(!gameScreenController.exitGameBool){
			if((int)PlayerPrefs.GetFloat(name)==0 && !gameScreenController.dagitKartlarBool && (int)gameScreenController.oyunSirasiKimde==0 && gameScreenController.p1Aktif && gameScreenController.oyunTipi!=OyunTipi.eslerOyun2){
				if(gameScreenController.oyunTipi!=OyunTipi.dortOyun || gameScreenController.GommeBitti)
					GameObject.FindGameObjectWithTag("GameController").GetComponent<player1Control>().KartBasma(name);
				else
					GameObject.FindGameObjectWithTag("GameController").GetComponent<player1Control>().KartBasmaGomme(name);
			}
			else if( (int)PlayerPrefs.GetFloat(name)==0 && !gameScreenController.dagitKartlarBool && (int)gameScreenController.oyunSirasiKimde==0 && gameScreenController.p1Aktif && gameScreenController.oyunTipi==OyunTipi.eslerOyun2
			     || (int)PlayerPrefs.GetFloat(name)==0 && !gameScreenController.dagitKartlarBool && (int)gameScreenController.oyunSirasiKimde==2 && gameScreenController.p1Aktif ){
				GameObject.FindGameObjectWithTag("GameController").GetComponent<player1Control>().KartBasma(name);
			}
		}
	}
}
