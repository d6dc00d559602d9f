using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, a fresh data folder, the Android platform, an empty record
/// of the Java side's calls and the settings' defaults.
/// </summary>
public abstract class TestEnv : IDisposable
{
    protected readonly List<string> log = new List<string>();
    readonly Application.LogCallback _onLog;

    protected TestEnv()
    {
        Frames.Reset();
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = Directory.CreateTempSubdirectory("robot-test-").FullName;
        com.example.demotest.RobotManager.calls.Clear();
        // Handlers a closed Lua state registered are gone with it.
        WorldEventManager.Instance.ClearAllEvents();
        _onLog = (message, stack, type) => log.Add(type + ": " + message);
        Application.logMessageReceived += _onLog;
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= _onLog;
        Frames.Reset();
    }

    protected static List<string> AndroidCalls
    {
        get { return com.example.demotest.RobotManager.calls; }
    }

    /// <summary>
    /// Runs frames until the condition holds, at most max of them.
    /// </summary>
    protected static void RunUntil(Func<bool> done, int max = 1000)
    {
        for (int i = 0; i < max && !done(); i++)
        {
            Frames.Update();
        }
    }

    /// <summary>
    /// A Lua state with every binding of the project registered.
    /// </summary>
    protected static LuaState NewLua()
    {
        LuaState lua = new LuaState();
        lua.Bind(typeof(Global).Assembly);
        return lua;
    }

    /// <summary>
    /// A folder below the repository root.
    /// </summary>
    public static string RepoPath(string relative)
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "RobotApp.sln")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return Path.Combine(dir, relative);
    }
}

/// <summary>
/// stubs/server.py on a free port, serving the sample resources or a folder of a test's own; the
/// settings' URLs point at it.
/// </summary>
public sealed class StandInServer : IDisposable
{
    readonly Process _process;

    public StandInServer(string root = null)
    {
        ProcessStartInfo info = new ProcessStartInfo("python3") { RedirectStandardOutput = true, UseShellExecute = false };
        info.ArgumentList.Add(TestEnv.RepoPath("stubs/server.py"));
        info.ArgumentList.Add("0");
        if (root != null)
        {
            info.ArgumentList.Add(root);
        }
        _process = Process.Start(info);
        string line = _process.StandardOutput.ReadLine();
        Url = "http://127.0.0.1:" + line.Substring(line.LastIndexOf(' ') + 1) + "/";
        Global g = Global.Instance;
        g.ResourceUrl = Url;
        g.HttpUrl = Url + "api";
        g.Stm32VersionJsonUrl = Url + "firmware/{0}/{1}.json";
        g.Stm32VersionUrl = Url + "firmware/";
    }

    public string Url { get; private set; }

    public void Dispose()
    {
        _process.Kill();
        _process.WaitForExit();
    }
}
