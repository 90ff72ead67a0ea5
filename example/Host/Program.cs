// Example host's entry: `Host lobby` or `Host table`, then typed commands on standard input
// (set, call, key, wait, show, quit; see README.md).
using System;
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
        while (!Player.IsQuitting && (line = Console.ReadLine()) != null)
        {
            host.Execute(line);
        }
        if (!Player.IsQuitting)
        {
            Application.Quit();
        }
        return 0;
    }
}
