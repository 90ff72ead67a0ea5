// Stand-in for a game program that is not in this project (the lobby starts it as R/G/G.bin):
// says it was started, and with which values of the profile the lobby saved for it.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // The lobby's data folder is src/ beside the game's folder, where its profile is kept.
        Application.dataPath = Path.Combine(Path.GetDirectoryName(Directory.GetCurrentDirectory()), "src");
        PlayerProfile.Load();
        PlayerProfile.Load(PlayerProfile.s_Settings.UserID);
        Settings settings = PlayerProfile.s_Settings;
        Console.WriteLine((args.Length > 0 ? args[0] : "game") + " started: UserID=" + settings.UserID + " UserToken="
            + settings.UserToken + " SignupIP=" + settings.SignupIP + " SignupPort=" + settings.SignupPort);
        return 0;
    }
}
