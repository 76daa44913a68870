// Starts the game in the console host and plays the commands typed on standard input, one a line.
using System;

public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        Console.Write(host.Run());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.Write(host.Run(line));
            if (UnityEngine.Application.hasQuit) break;
        }
    }
}
