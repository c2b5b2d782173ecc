/*
 * Base class of the test classes: the constructor gives each test its own PlayerPrefs file, zeroes
 * the static flags and starts the program, and helpers send commands and find objects by name in
 * Host.Objects. Parallel runs are off because tests share these statics.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays from Title, with empty PlayerPrefs and the statics as a new start leaves them.
public abstract class Play
{
    protected Play()
    {
        // A new Guid per test keeps one test's records out of another.
        PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "pazu-" + Guid.NewGuid() + ".txt");
        titleMain.LoadPopFlg = 0;
        selStage.PopFlg = 0;
        pazuMain.EndPopFlg = 0;
        selectMain.GalMode = 0;
        Program.Start();
    }

    protected static void Do(string line)
    {
        Program.Do(line);
    }

    protected static GameObject Obj(string name)
    {
        // Returns the first object with that name, or null, in which case Get and Sprite throw.
        return Host.Objects.Find(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }

    protected static string Sprite(string name)
    {
        return Get<SpriteRenderer>(name).sprite.name;
    }

    protected static bool[] Shown(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => Obj(name + i).activeSelf).ToArray();
    }

    // Stage 1 at difficulty 2, from Title.
    protected static pazuMain OpenFirst()
    {
        Do("click Start");
        Do("tap Stage1");
        Do("click MdBtn0");
        return Get<pazuMain>("Main");
    }

    protected static parts[] Pieces()
    {
        return Host.Objects.Select(o => o.GetComponent<parts>()).Where(p => p != null).OrderBy(p => p.No).ToArray();
    }

    protected static string Index(parts piece)
    {
        // The drag and tap commands here address a piece by this list position.
        return Host.Objects.IndexOf(piece.gameObject).ToString();
    }

    protected static void Drag(parts piece, float x, float y)
    {
        Do(FormattableString.Invariant($"drag {Index(piece)} {x} {y}"));
    }

    protected static Vector3 Slot(pazuMain main, int no)
    {
        // wd is one column's width, 4.946 / Yoko; No counts from 1 row by row, so with Yoko 4, No
        // 6 is column 1, row 1: (LEFT + 1.2365, TOP - 1.2365).
        float wd = 4.946f / main.Yoko;
        return new Vector3(main.LEFT + (no - 1) % main.Yoko * wd, main.TOP - (no - 1) / main.Yoko * wd, 0f);
    }
}
