// Stand-in for the game server's start: GAME_SERVER_PORT (default 9400) and GAME_SERVER_HTTP_PORT (default 9401) on 127.0.0.1.
using System;
using System.Threading;

public static class Program
{
    public static void Main()
    {
        GameServer server = GameServer.FromOutputFolder();
        server.Start(Setting("GAME_SERVER_PORT", 9400), Setting("GAME_SERVER_HTTP_PORT", 9401));
        Thread.Sleep(Timeout.Infinite);
    }

    static int Setting(string name, int defaultValue)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? defaultValue : int.Parse(value);
    }
}
