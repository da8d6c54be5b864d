using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine with its own data folder, and can read what was logged.
public abstract class EngineTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected EngineTest()
    {
        EngineLoop.Reset();
        // As in a new process: the saved data is read again, and no top tip is queued or showing.
        typeof(GameData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ((System.Collections.Generic.Queue<object>)typeof(TopPopTipUI).GetField("queue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        TopPopTipUI.SetBusy(false);
        EngineLoop.DataPath = Path.Combine(Path.GetTempPath(), "golf-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(EngineLoop.DataPath);
        Console.SetOut(log);
    }

    protected string Log { get { return log.ToString(); } }

    // What the download stage leaves in the data folder (the shipped Cfg files), then the table loader.
    protected static void LoadShippedTables()
    {
        string cfgDir = Path.Combine(EngineLoop.DataPath, "Cfg");
        Directory.CreateDirectory(cfgDir);
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Cfg")))
        {
            File.Copy(file, Path.Combine(cfgDir, Path.GetFileName(file)));
        }
        CfgDataLoader.LoadAll();
    }

    protected static T Attach<T>(string name) where T : Component
    {
        return EngineLoop.CreatePlaceholder(name).AddComponent<T>();
    }

    // Frames run ahead of the clock (about ten times as fast); a server answers in real time between them.
    protected static bool RunUntil(GamePlayer player, Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += GamePlayer.FrameTime)
        {
            player.Frame();
            System.Threading.Thread.Sleep(3);
        }
        return done();
    }

    public virtual void Dispose()
    {
        Console.SetOut(console);
        EngineLoop.Reset();
    }
}
