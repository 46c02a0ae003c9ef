using UnityEngine;

/// <summary>
/// Start and OnGUI are empty, so this component draws nothing.
/// </summary>
public class GUITest : MonoBehaviour
{
    public Texture EN, ES, FR;

    // Use this for initialization
    void Start ()
    {

    }

    void OnGUI ()
    {

    }
}
