using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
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
        ResetGameStatics();
        EngineLoop.DataPath = Path.Combine(Path.GetTempPath(), "golf-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(EngineLoop.DataPath);
        Console.SetOut(log);
    }

    protected string Log { get { return log.ToString(); } }

    static List<KeyValuePair<FieldInfo, object>> initialStatics;

    // Each test starts as a new process would: every static field of the game holds its initial
    // value again (a fresh collection or object where it started with one).
    static void ResetGameStatics()
    {
        if (initialStatics == null)
        {
            initialStatics = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type type in typeof(GameData).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly) initialStatics.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
        {
            object value = initial.Value;
            if (value != null && !(value is string) && !value.GetType().IsValueType && !(value is Delegate) && !(value is UnityEngine.Object)
                && value.GetType().GetConstructor(Type.EmptyTypes) != null)
            {
                value = Activator.CreateInstance(value.GetType());
            }
            initial.Key.SetValue(null, value);
        }
    }

    // What the download stage leaves in the data folder (the shipped Cfg files), then the table loader.
    protected static void LoadShippedTables()
    {
        string cfgDir = Path.Combine(EngineLoop.DataPath, "Cfg");
        Directory.CreateDirectory(cfgDir);
        foreach (string file in Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "Cfg")))
        {
            File.Copy(file, Path.Combine(cfgDir, Path.GetFileName(file)));
        }
        CfgDataLoader.LoadAll();
    }

    protected static T Attach<T>(string name) where T : Component
    {
        return EngineLoop.CreatePlaceholder(name).AddComponent<T>();
    }

    protected readonly GamePlayer player = new GamePlayer();
    protected GameServer server;

    // The server stand-in on a loopback port (0: a free one), and the game pointed at it; stopped
    // after the test.
    protected GameServer StartServer(int port)
    {
        server = GameServer.FromOutputFolder();
        server.Start(port, 0);
        UseServerPort(server.Port);
        return server;
    }

    protected static void UseServerPort(int port)
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", port.ToString());
        NetMgr.SetToServer(false, 0);
    }

    // The server's seeded account (900001), saved as this device's account.
    protected static void SaveSeedAccount()
    {
        PlayerData saved = new PlayerData();
        saved.account.id = "900001";
        saved.account.token = "seedtoken";
        saved.Save(PlayerData.prefsKey);
        PlayerPrefs.Save();
    }

    // Frames run ahead of the clock (about ten times as fast); a server answers in real time between them.
    protected bool RunUntil(Func<bool> done, float seconds = 60)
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
        if (server != null) server.Stop();
        Console.SetOut(console);
        EngineLoop.Reset();
    }
}
