// Console host: starts at the menu, reads one command a line from standard input and prints the screen after each.
using System;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var host = new Host();
        Console.Write(host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null && host.Command(line))
            Console.Write(host.Screen());
    }
}
