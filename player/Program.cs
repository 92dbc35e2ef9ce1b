// Starts the game the way Unity would and reads commands from standard input.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Player player = new Player();
        player.Start();
        Console.WriteLine("type: show, click NAME, type NAME TEXT, tap NAME, back, wait SECONDS, quit");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(player.Run(line));
            if (line.Trim() != "show") Console.Write(player.Show());
        }
    }
}
