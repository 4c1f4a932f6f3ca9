using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Starts the game on "MainMenu" and reads typed commands from standard input, one a line, until
/// quit, the end of input, or the game's own Application.Quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Engine.Problem += p => Console.WriteLine("! " + p);
        Application.UrlOpened += url => Console.WriteLine("[open " + url + "]");
        Advertisement.AdShown += id => Console.WriteLine("[ad " + id + "]");
        Host.Start();
        Console.WriteLine("Data folder: " + Application.persistentDataPath);
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Host.Command(line, Console.Out)) break;
        return 0;
    }
}
