using System.IO;
using System.Linq;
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
        Directory.SetCurrentDirectory(dir);
        try
        {
            Program.Main(new[] { "strutils", list });
            string first = File.ReadAllText(written);
            string[] words = first.Split('\n');
            Assert.Equal(new[] { "cat", "dog", "elephant", "emu", "giraffes", "horse", "mouse", "rhinoceros", "zebra" }, words.OrderBy(w => w));
            Assert.Equal(new[] { 3, 5, 8, 10, 3, 5, 8, 3, 5 }, words.Select(w => w.Length));
            Program.Main(new[] { "strutils", list });
            string second = File.ReadAllText(written);
            Assert.StartsWith(first, second);
            Assert.Equal(2 * first.Length, second.Length);
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
        }
    }
}
