// Example host's entry: `Host lobby` or `Host table`, then typed commands on standard input
// (set, call, key, wait, show, quit; see README.md).
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: Host lobby|table");
            return 2;
        }
        Application.dataPath = Host.FindDataPath();
        Host host = new Host(Console.Out, true);
        host.Start(args[0]);
        string line;
        while (!Player.IsQuitting)
        {
            // A game the program started has the keyboard until it ends, as its window would.
            if (GameRunning())
            {
                Thread.Sleep(200);
                continue;
            }
            if ((line = Console.ReadLine()) == null)
            {
                break;
            }
            host.Execute(line);
        }
        if (!Player.IsQuitting)
        {
            Application.Quit();
        }
        return 0;
    }

    /// <summary>
    /// Whether a process this one started is still running (read from /proc).
    /// </summary>
    private static bool GameRunning()
    {
        string self = Environment.ProcessId.ToString();
        foreach (string dir in Directory.GetDirectories("/proc"))
        {
            try
            {
                string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                if (fields[1] == self)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
        }
        return false;
    }
}
