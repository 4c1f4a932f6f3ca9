using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game for one test: an empty data folder, the host's builders, and every
/// script exception collected (a test fails on any).
/// </summary>
public class Game : IDisposable
{
    public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public readonly List<string> Problems = new List<string>();

    public Game(bool start = true)
    {
        Directory.CreateDirectory(Data);
        Engine.Problem += Collect;
        if (start) Start();
    }

    void Collect(string problem) { Problems.Add(problem); }

    /// <summary>Starts (or starts again) the game on this test's data folder.</summary>
    public void Start() { Host.Start(Data); }

    public string Screen { get { return Host.Show(); } }

    public void Run(params string[] commands)
    {
        foreach (string c in commands) Assert.True(Host.Command(c, new Failing()), c);
        Assert.True(Problems.Count == 0, string.Join("\n", Problems));
    }

    public string File(string name) { return Path.Combine(Data, name); }

    public void Dispose()
    {
        Engine.Problem -= Collect;
        Engine.Reset();
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }

    /// <summary>Fails the test on any "?" answer of the host (an unknown name, a bad value).</summary>
    class Failing : StringWriter
    {
        public override void WriteLine(string value)
        {
            if (value != null && value.StartsWith("?")) throw new Xunit.Sdk.XunitException(value);
            base.WriteLine(value);
        }
    }
}
