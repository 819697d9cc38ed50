// The start: loads "TitleScreen", then runs one command a line from stdin, doing the engine's part.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            PlayerPrefs.UseFile("playerprefs.txt");
            Scenes.Register();
            Engine.LoadScene("TitleScreen");
            Engine.Frame(Commands.Step);
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                try { Commands.Run(line); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            if (Engine.QuitRequested) Console.WriteLine("Application.Quit: the run ends");
        }
    }
}
