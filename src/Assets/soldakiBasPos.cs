/*
 * Places its object once, at start. For Tip arka it moves to the screen point at one 4.5th of the
 * width, at the origin's screen height, 9 units in front of the main camera; vars leaves it in
 * place.
 */
using UnityEngine;

public class soldakiBasPos : MonoBehaviour
{
    public enum Kacinci
    {
        vars,
        arka}

    ;

    public Kacinci Tip;
    public GameScreenController gameScreenController;

    void Start ()
    {
        if (Tip == Kacinci.vars) {

        } else if (Tip == Kacinci.arka) {

            gameObject.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 4.5f, Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).y, 9));
        }
    }
}
