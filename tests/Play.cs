using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes as a user does, and reads the game as its screen shows it.
/// </summary>
static class Play
{
    static StringWriter output = new StringWriter();

    public static string Screen => Program.Show();

    /// <summary>
    /// Nothing saved yet on this machine; what the game prints is kept for Said.
    /// </summary>
    public static void Fresh()
    {
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Console.SetOut(output = new StringWriter());
    }

    /// <summary>
    /// A start of the program, up to the start screen.
    /// </summary>
    public static void Start()
    {
        Program.Boot();
        Program.Settle();
    }

    /// <summary>
    /// The game at saved level n, its guide seen already.
    /// </summary>
    public static string Game(int n)
    {
        Fresh();
        Common.SetInt(Common.FIRST_PLAY, 1);
        Common.SetInt(Common.CURR_LEVEL, n);
        Start();
        return Do("tap play");
    }

    /// <summary>
    /// Runs frames while the scene stands; the seconds they took.
    /// </summary>
    public static double SecondsIn(string scene)
    {
        int frames = 0;
        while (Engine.scene == scene)
        {
            Engine.Frame();
            frames++;
        }
        return frames / 60.0;
    }

    public static string Do(string line)
    {
        Program.Play(line);
        Program.Settle();
        return Screen;
    }

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    public static string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    public static string[] LevelFile(int n)
    {
        return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Assets/Resources/Data/D/level_" + n + ".txt"));
    }

    /// <summary>
    /// The answers that have a clue slot, upper-cased as the game spells them.
    /// </summary>
    public static string[] Answers(int n)
    {
        return LevelFile(n)[5].ToUpper().Split(',').Take(8).ToArray();
    }

    /// <summary>
    /// The letters as they stand on the screen, top row first.
    /// </summary>
    public static string[] Grid()
    {
        return Screen.Split('\n').Where(l => Regex.IsMatch(l, "^[1-5] ")).Select(l => string.Concat(Regex.Matches(l.Substring(2), "[A-Z]"))).ToArray();
    }

    /// <summary>
    /// The cells of a path of neighbours that spells the word on the screen, as "R,C R,C …".
    /// </summary>
    public static string Cells(string word)
    {
        string[] grid = Grid();
        List<(int, int)> Find(List<(int i, int j)> path)
        {
            if (path.Count == word.Length)
            {
                return path;
            }
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    bool next = path.Count == 0 || (Math.Abs(path[^1].i - i) <= 1 && Math.Abs(path[^1].j - j) <= 1);
                    if (next && grid[i][j] == word[path.Count] && !path.Contains((i, j)))
                    {
                        List<(int, int)> found = Find(path.Append((i, j)).ToList());
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }
        return string.Join(" ", Find(new List<(int, int)>())?.Select(c => (c.Item1 + 1) + "," + (c.Item2 + 1)) ?? new string[0]);
    }

    /// <summary>
    /// Spells every answer of level n that has a slot.
    /// </summary>
    public static string Finish(int n)
    {
        foreach (string answer in Answers(n))
        {
            Do("drag " + Cells(answer));
        }
        return Screen;
    }

    /// <summary>
    /// Runs a test on a level file of its own, in the place of level_0.
    /// </summary>
    public static void WithLevel(string text, Action test)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Assets/Resources/Data/D/level_0.txt");
        string shipped = File.ReadAllText(file);
        File.WriteAllText(file, text);
        try
        {
            test();
        }
        finally
        {
            File.WriteAllText(file, shipped);
        }
    }
}
