// Stand-in for the Unity player's start: runs the game in real time and takes typed commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;

public static class Program
{
    public static void Main()
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.Add("quit");
        });
        reader.IsBackground = true;
        reader.Start();

        GamePlayer player = new GamePlayer();
        player.RealTime = true;
        player.Start();
        while (!player.Quit)
        {
            string line;
            if (lines.TryTake(out line))
            {
                string output = player.Command(line);
                if (output.Length > 0) Console.WriteLine(output);
            }
            else player.Frame();
        }
    }
}
