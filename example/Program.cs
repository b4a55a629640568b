// The start: does the Unity engine's part for the game's scripts, on the stand-ins of stubs/. It
// holds what the scene files would hold, runs the frames, shows the screen as text and turns typed
// lines into taps and drags.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the game. Boot fills Engine.scenes with builders, and Settle runs
/// frames until the engine is idle. Show prints what the statics below point at, and Play turns a
/// typed line into a button call or a series of touches.
/// </summary>
public static class Program
{
    /// <summary>
    /// Holds only the buttons of the scene built last, because Scene empties the list before each
    /// build. An entry with a panel can be tapped only while that panel is active.
    /// </summary>
    static readonly List<(string name, GameObject panel, Action click)> buttons = new List<(string, GameObject, Action)>();
    /// <summary>
    /// The two prefabs are made once in Boot and handed to every GameScene. The panels and texts
    /// belong to the GameScene built last, and Show reads them.
    /// </summary>
    static GameObject letterPrefab, letterSearchPrefab, canvasGuide, canvasSuccess;
    static Text txtLevel, txtShow;
    static LineRenderer line;

    /// <summary>
    /// "strutils FILE…" runs the word-list tool on the files; else the game plays, a line a turn.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "strutils")
        {
            // Each file becomes a TextAsset named after the file without its extension, so
            // "lists/words.txt" gives the name "words".
            Engine.scenes["StrUtils"] = () => new GameObject("StrUtils").AddComponent<StrUtils>().texAssetArr = args.Skip(1)
                .Select(f => new TextAsset(File.ReadAllText(f)) { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
            Engine.Start("StrUtils");
            // Runs frames until StrUtils has started and its coroutines have ended, then returns
            // without starting the game.
            Settle();
            return;
        }
        // The first Show prints LoadScene as built, before any frame has run. The loop then
        // settles it.
        Boot();
        Console.Write(Show());
        while (true)
        {
            // Runs every coroutine and scene load that the last input set going, so the screen
            // printed next is the final state.
            Settle();
            Console.Write(Show() + "> ");
            string input = Console.ReadLine();
            // ReadLine gives null at the end of redirected input, which ends the game the same way
            // quit does.
            if (input == null || input.Trim() == "quit")
            {
                return;
            }
            Play(input);
        }
    }

    /// <summary>
    /// A portrait phone screen, the scene table, and the first scene.
    /// </summary>
    public static void Boot()
    {
        // Camera maps world to screen by this width and height, so the tile rows and the drag
        // points depend on them.
        UnityEngine.Screen.SetResolution(750, 1334, true);
        // Engine.Asset takes both prefabs and their text children out of the world.
        // FindObjectsOfType therefore never counts them as tiles; only clones count.
        letterPrefab = Prefab("letter");
        letterSearchPrefab = Prefab("letterSearch");
        Scene("LoadScene", () =>
        {
            new GameObject("LoadScene").AddComponent<LoadScene>();
            new GameObject("Ads").AddComponent<Ads>();
            GameObject audio = new GameObject("AudioPlay");
            audio.AddComponent<AudioSource>();
            AudioPlay audioPlay = audio.AddComponent<AudioPlay>();
            // Each clip's name is what AudioSource prints, for example "Sound: click".
            audioPlay.clickClip = new AudioClip { name = "click" };
            audioPlay.wrongClip = new AudioClip { name = "wrong" };
        });
        Scene("StartScene", () => Button("play", null, new GameObject("StartScene").AddComponent<StartScene>().BtnPlayOnClick));
        Scene("GameScene", () =>
        {
            GameObject go = new GameObject("GameScene");
            GameScene game = go.AddComponent<GameScene>();
            // Kept in a static so that Show can turn the line's points back into cells.
            line = go.AddComponent<LineRenderer>();
            game.letterPrefab = letterPrefab;
            game.letterSearchPrefab = letterSearchPrefab;
            game.txtLevel = txtLevel = new GameObject("txtLevel").AddComponent<Text>();
            game.txtShow = txtShow = new GameObject("txtShow").AddComponent<Text>();
            // Panels start inactive, so gotit, next, replay and rate stay hidden until something
            // activates their panel.
            game.canvasGuide = canvasGuide = Panel("canvasGuide");
            game.canvasSuccess = canvasSuccess = Panel("canvasSuccess");
            Button("gotit", canvasGuide, game.BtnGotItOnClick);
            Button("next", canvasSuccess, game.NextOnClick);
            Button("replay", canvasSuccess, game.RePlayOnClick);
            Button("rate", canvasSuccess, game.RateOnClick);
            Button("reset", null, game.BtnResetOnClick);
        });
        Scene("ResetScene", () => new GameObject("ResetScene").AddComponent<ResetScene>());
        Engine.Start("LoadScene");
    }

    /// <summary>
    /// Wraps a builder so that the button list is emptied whenever Engine builds that scene, which
    /// drops the previous scene's buttons.
    /// </summary>
    static void Scene(string name, Action build)
    {
        Engine.scenes[name] = () =>
        {
            buttons.Clear();
            build();
        };
    }

    static void Button(string name, GameObject panel, Action click)
    {
        buttons.Add((name, panel, click));
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// A letter tile: a blank placeholder sprite, with its text on a child.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // The sprite is 100 by 100 pixels. The tile's letter lives on a TextMeshPro child, which
        // Label finds.
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "blank", rect = new Rect(0f, 0f, 100f, 100f) };
        new GameObject("text").AddComponent<TextMeshPro>().transform.SetParent(prefab.transform);
        return Engine.Asset(prefab);
    }

    /// <summary>
    /// Runs frames until no coroutine, scene load or start is left.
    /// </summary>
    public static void Settle()
    {
        while (Engine.waiting)
        {
            Engine.Frame();
        }
    }

    static IEnumerable<(string name, GameObject panel, Action click)> Shown()
    {
        // A button without a panel always shows. A button with a panel shows only while that
        // panel's own activeSelf is true.
        return buttons.Where(b => b.panel == null || b.panel.activeSelf);
    }

    static Vector3 OnScreen(Component c)
    {
        // With the camera at the origin, world (0,0) maps to screen (375, 667). With
        // orthographicSize 5, each world unit is 1334/10 = 133.4 pixels, so world x 1 lands at
        // screen x 508.4.
        return Camera.main.WorldToScreenPoint(c.transform.position);
    }

    /// <summary>
    /// The letter tiles as they stand on the screen, top row first; the clue slots when clues.
    /// </summary>
    static SpriteRenderer[][] Tiles(bool clues)
    {
        // Letter tiles are the active SpriteRenderers with sortingOrder LETTER_ORDER, and every
        // other one counts as a clue slot. Tiles that share a rounded screen y form a row. Rows
        // are sorted by falling y, since screen y grows upward, and each row runs left to right.
        return UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => (r.sortingOrder == Common.LETTER_ORDER) != clues)
            .GroupBy(r => Math.Round(OnScreen(r).y)).OrderByDescending(g => g.Key)
            .Select(g => g.OrderBy(r => OnScreen(r).x).ToArray()).ToArray();
    }

    static string Label(SpriteRenderer tile)
    {
        return tile.GetComponentInChildren<TextMeshPro>().text;
    }

    /// <summary>
    /// What the screen shows.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder("== " + Engine.scene + " ==\n");
        if (Engine.scene == "GameScene")
        {
            SpriteRenderer[][] grid = Tiles(false);
            screen.Append("level: " + txtLevel.text + "\nclues:");
            // A clue whose text colour equals Common.colorBlur is marked found. Color32 compares
            // by its four bytes.
            foreach (TextMeshPro clue in Tiles(true).SelectMany(row => row).Select(r => r.GetComponentInChildren<TextMeshPro>()))
            {
                screen.Append(" " + clue.text + (clue.color.Equals(Common.colorBlur) ? "(found)" : ""));
            }
            screen.Append("\n   1  2  3  4  5\n");
            for (int i = 0; i < grid.Length; i++)
            {
                // A white tile shows as " A " and any other colour as "[A]", so each cell takes
                // three characters under the header.
                screen.Append((i + 1) + " " + string.Concat(grid[i].Select(r => r.color.Equals(Common.colorWhite) ? " " + Label(r) + " " : "[" + Label(r) + "]")) + "\n");
            }
            screen.Append("word: " + txtShow.text + "\nline:");
            for (int k = 0; k < line.positionCount; k++)
            {
                for (int i = 0; i < grid.Length; i++)
                {
                    // Matches a line point to a tile by exact world position. A point on no tile
                    // adds nothing, and each matched cell is printed 1-based, for example "2,3".
                    int j = Array.FindIndex(grid[i], r => Equals(r.transform.position, line.GetPosition(k)));
                    screen.Append(j < 0 ? "" : " " + (i + 1) + "," + (j + 1));
                }
            }
            screen.Append(canvasGuide.activeSelf ? "\npanel: guide" : "").Append(canvasSuccess.activeSelf ? "\npanel: success" : "").Append("\n");
        }
        return screen.Append("buttons:" + string.Concat(Shown().Select(b => " " + b.name)) + "\n").ToString();
    }

    /// <summary>
    /// One typed line: "tap NAME" or "drag R,C R,C …".
    /// </summary>
    public static void Play(string input)
    {
        // Empty entries are dropped, so repeated spaces between words don't matter.
        string[] words = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "tap")
        {
            // When no shown button has that name, the result is the default tuple, whose click is
            // null. When two shown buttons share a name, the first one listed wins.
            Action click = Shown().FirstOrDefault(b => b.name == words[1]).click;
            if (click == null)
            {
                Console.WriteLine("No button " + words[1] + " on the screen.");
                return;
            }
            // The click runs outside any frame, so its effects appear only after the next Settle.
            click();
        }
        else if (words.Length > 1 && words[0] == "drag")
        {
            // On a bad cell, Hold returns false before touching anything. Otherwise the finger
            // lifts at the last point, and one frame lets GetMouseButtonUp see the release while
            // wasHeld is still true.
            if (Hold(words.Skip(1)))
            {
                Input.Touch(Input.mousePosition, false);
                Engine.Frame();
            }
        }
        else
        {
            Console.WriteLine("Type tap NAME, drag R,C R,C … or quit.");
        }
    }

    /// <summary>
    /// Presses on the first cell and moves over each next one for two frames, still pressing.
    /// </summary>
    public static bool Hold(IEnumerable<string> cells)
    {
        // The grid is read once, before the press, so the cells refer to the tiles as they stood
        // at that moment.
        SpriteRenderer[][] grid = Tiles(false);
        List<Vector3> points = new List<Vector3>();
        foreach (string cell in cells)
        {
            string[] rc = cell.Split(',');
            // Rows run from 1 to the number of rows, and columns from 1 to that row's length.
            // Input such as "0,2", "2,9" or "2;3" stops the drag.
            if (rc.Length != 2 || !int.TryParse(rc[0], out int r) || !int.TryParse(rc[1], out int c) || r < 1 || r > grid.Length || c < 1 || c > grid[r - 1].Length)
            {
                Console.WriteLine("No cell " + cell + " on the screen.");
                return false;
            }
            points.Add(OnScreen(grid[r - 1][c - 1]));
        }
        // Engine.Frame copies held into wasHeld at its end, so only this first frame sees
        // GetMouseButtonDown. The later frames see the finger held at each new mousePosition,
        // neither down nor up.
        Input.Touch(points[0], true);
        Engine.Frame();
        foreach (Vector3 point in points.Skip(1))
        {
            Input.Touch(point, true);
            Engine.Frame();
            Engine.Frame();
        }
        return true;
    }
}
