using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a program of the project as the example host does, in a fresh engine with its own
/// PlayerPrefs file, and drives it with the host's commands.
/// </summary>
public class TestWorld : IDisposable
{
    public readonly StringWriter Output = new StringWriter();
    public readonly Host Host;
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    public TestWorld()
    {
        Player.Reset();
        Application.dataPath = Host.FindDataPath();
        PlayerPrefs.FilePath = prefsFile;
        PlayerProfile.s_Settings = new Settings();
        Host = new Host(Output, false);
    }

    public TestWorld Start(string program)
    {
        Host.Start(program);
        return this;
    }

    public void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
    }

    public static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    public static bool IsShown(string path)
    {
        try
        {
            return Host.Find(path).activeInHierarchy;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    public static string Message()
    {
        UIMessageView view = UIMgr.GetInstance().GetUIMessageView();
        return view.gameObject.activeSelf ? view.LblMessage.text : null;
    }

    public void Dispose()
    {
        Player.Reset();
        File.Delete(prefsFile);
    }
}
