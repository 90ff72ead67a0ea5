// Example host's entry: `Host lobby` or `Host table`, then typed commands on standard input
// (set, call, key, wait, show, quit; see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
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
        Stream input = Console.OpenStandardInput();
        string line;
        while (!Player.IsQuitting)
        {
            // A game the program started has the keyboard until it ends, as its window would.
            if (GameRunning())
            {
                Thread.Sleep(200);
                continue;
            }
            if ((line = ReadLine(input)) == null)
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
    /// One line of standard input, or null at its end. It is read a byte at a time, so that the
    /// lines after it are left to a game this program starts, which reads the same input.
    /// </summary>
    private static string ReadLine(Stream input)
    {
        List<byte> line = new List<byte>();
        int next;
        while ((next = input.ReadByte()) >= 0 && next != '\n')
        {
            line.Add((byte)next);
        }
        return next < 0 && line.Count == 0 ? null : Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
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
