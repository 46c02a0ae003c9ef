// Stand-in for the ad service (GameScreenController.Reklam): shows no ad; it only counts the requests.
using UnityEngine;

public class reklam : MonoBehaviour
{
    public int reklamIstekSayisi;

    public void reklamShow()
    {
        reklamIstekSayisi++;
    }
}
