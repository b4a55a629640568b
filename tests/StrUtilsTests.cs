/*
 * Checks the strutils word list tool and two of its private helpers. The tool runs through
 * Program.Main in a temporary working directory, and the helpers are called by reflection on a new
 * StrUtils component, with their printed lines captured by Play.Fresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StrUtilsTests
{
    [Fact]
    public void WordListToolAppendsTheWordsOfThreeToElevenLettersInRoundsOfAscendingLength()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(dir, "Assets/Resources/Data5"));
        string list = Path.Combine(dir, "animals.txt");
        File.WriteAllText(list, "ox\nCat\ndog\nhorse\nMOUSE\nzebra\ngiraffes\nrhinoceros\nhippopotamus\nemu\nElephant\n");
        string written = Path.Combine(dir, "Assets/Resources/Data5/animals.txt");
        string cwd = Directory.GetCurrentDirectory();
        // The tool writes under Assets/Resources/Data5 relative to the working directory, which
        // the finally block restores.
        Directory.SetCurrentDirectory(dir);
        try
        {
            Program.Main(new[] { "strutils", list });
            string first = File.ReadAllText(written);
            string[] words = first.Split('\n');
            Assert.Equal(new[] { "cat", "dog", "elephant", "emu", "giraffes", "horse", "mouse", "rhinoceros", "zebra" }, words.OrderBy(w => w));
            // ox and hippopotamus fall outside three to eleven letters. Each round the rest go out
            // one word per length in rising order: 3,5,8,10, then 3,5,8, then 3,5.
            Assert.Equal(new[] { 3, 5, 8, 10, 3, 5, 8, 3, 5 }, words.Select(w => w.Length));
            Program.Main(new[] { "strutils", list });
            string second = File.ReadAllText(written);
            Assert.StartsWith(first, second);
            // A second run appends the same text again, which doubles the file.
            Assert.Equal(2 * first.Length, second.Length);
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
        }
    }

    [Fact]
    public void ChainHelpersMatchEveryEntryAndKeepEachBranchApart()
    {
        StrUtils tool = new GameObject("StrUtils").AddComponent<StrUtils>();
        object Call(string name, params object[] args) => typeof(StrUtils)
            .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, args.Select(a => a.GetType()).ToArray())
            .Invoke(tool, args);
        // Each entry of the first list is joined to its partner in the second, so ten goes with
        // teen and pot with pout.
        Assert.Equal(new[] { "ten,teen", "pot,pout" }, (List<string>)Call("FilterAZ", new List<string> { "ten", "pot" }, new List<string> { "teen", "pout" }));
        Play.Fresh();
        Call("WordTreeLst", new[] { "car", "card", "care", "cards" }, "car", "car");
        Assert.Equal(new[] { "car,card,cards", "car,care" }, Play.Said().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
