//GameScreenController.oyunTipi degerleri (GameGUI)
public static class OyunTipi
{
    public const int dortOyun = 2; //Gommeli: 3 oyuncu
    public const int eslerOyun = 3; //Esli, yapay zeka
    public const int eslerOyun2 = 4; //Esli, elle
}
