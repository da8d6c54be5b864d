using System;
using System.IO;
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
        EngineLoop.DataPath = Path.Combine(Path.GetTempPath(), "golf-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(EngineLoop.DataPath);
        Console.SetOut(log);
    }

    protected string Log { get { return log.ToString(); } }

    protected static T Attach<T>(string name) where T : Component
    {
        return EngineLoop.CreatePlaceholder(name).AddComponent<T>();
    }

    public virtual void Dispose()
    {
        Console.SetOut(console);
        EngineLoop.Reset();
    }
}
