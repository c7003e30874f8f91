using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the game: its own PlayerPrefs folder, and every object destroyed at
/// the end. The engine is one global state, so tests run one at a time. A script that threw inside
/// an engine message (Update, Invoke, a coroutine, a click) fails the test.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Host.EndRun();
    }

    public void Dispose()
    {
        string[] errors = Host.Errors.ToArray();
        Host.EndRun();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        Assert.Empty(errors);
    }
}
