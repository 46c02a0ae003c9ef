/*
 * Routes a mouse press on a card object to player1Control, using the object's name as the card
 * key.
 */
using UnityEngine;

public class kartDokun : MonoBehaviour {
	public GameScreenController gameScreenController;
	void OnMouseDown () {
		if(!gameScreenController.exitGameBool){
			// A PlayerPrefs value of 0 under the card name means the card is still in hand,
			// because KartBasma sets it to 1 once played. In dortOyun, taps go to KartBasmaGomme
			// until GommeBitti is set.
			if(PlayerPrefs.GetFloat(name)==0 && !gameScreenController.dagitKartlarBool && gameScreenController.oyunSirasiKimde==0 && gameScreenController.p1Aktif && gameScreenController.oyunTipi!=OyunTipi.eslerOyun2){
				if(gameScreenController.oyunTipi!=OyunTipi.dortOyun || gameScreenController.GommeBitti)
					GameObject.FindGameObjectWithTag("GameController").GetComponent<player1Control>().KartBasma(name);
				else
					GameObject.FindGameObjectWithTag("GameController").GetComponent<player1Control>().KartBasmaGomme(name);
			}
			else if( PlayerPrefs.GetFloat(name)==0 && !gameScreenController.dagitKartlarBool && gameScreenController.oyunSirasiKimde==0 && gameScreenController.p1Aktif && gameScreenController.oyunTipi==OyunTipi.eslerOyun2
			     || PlayerPrefs.GetFloat(name)==0 && !gameScreenController.dagitKartlarBool && gameScreenController.oyunSirasiKimde==2 && gameScreenController.p1Aktif ){
				// Reached for eslerOyun2 on turn 0, or for any game type on turn 2.
				GameObject.FindGameObjectWithTag("GameController").GetComponent<player1Control>().KartBasma(name);
			}
		}
	}
}
