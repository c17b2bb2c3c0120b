// The host: plays Unity's part for the game's scripts. It builds the objects that live through the
// game, registers the prefabs, then reads commands from standard input, one a line (see README).
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Host.Command(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }
}
