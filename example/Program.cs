// The console start: does the host's part of Unity's player. It builds the scenes, loads Title,
// and takes the player's input as typed commands, one a line; after each, a second of game time passes.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads commands until standard input ends, when ReadLine gives null, and prints whatever each
/// command reports.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        Console.WriteLine("commands: look, click X, tap X, drag X x y, screen w h (X: a name or an index from look)");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Do(line));
        }
    }

    /// <summary>
    /// Registers and loads the Title scene, then runs one second of game time before the first
    /// command is read: Host.Run(1f) rounds 1 / (1/60) to 60 frames.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Title");
        Host.Run(1f);
    }

    public static string Do(string line)
    {
        // Runs of spaces give no empty words, so a blank or all-space line returns at once and
        // passes no game time.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        string said;
        // Only a FormatException from a badly typed number becomes a message. The second of game
        // time below passes either way.
        try
        {
            said = Command(words);
        }
        catch (FormatException)
        {
            said = "not a number in: " + line + "\n";
        }
        Host.Run(1f);
        return said;
    }

    static string Command(string[] words)
    {
        if (words[0] == "look")
        {
            return Look();
        }
        if (words[0] == "screen" && words.Length == 3)
        {
            Screen.width = int.Parse(words[1]);
            Screen.height = int.Parse(words[2]);
            return "";
        }
        // This is the word count each command needs: "drag X x y" is 4, and "click X" and "tap X"
        // are 2. Any other verb gets 0, which a non-empty line never matches, so it falls through
        // as unknown. So does "screen" with the wrong count.
        int length = words[0] == "drag" ? 4 : words[0] == "click" || words[0] == "tap" ? 2 : 0;
        if (words.Length != length)
        {
            return "unknown command: " + string.Join(" ", words) + "\n";
        }
        GameObject o = Find(words[1]);
        if (o == null)
        {
            return "no object " + words[1] + "\n";
        }
        if (words[0] == "click")
        {
            Host.Click(o);
            return "";
        }
        // Tap and drag both press at the object's own screen point, found through the main camera.
        // If the object is inactive, Press does nothing and the later Release has nothing to send.
        Host.Press(o, Camera.main.WorldToScreenPoint(o.transform.position));
        if (words[0] == "tap")
        {
            // One frame passes while the object is held, so it gets a single OnMouseDrag at the
            // press point.
            Host.Frame();
        }
        else
        {
            // The target is in world units, parsed with the invariant culture so a dot is the
            // decimal mark on any machine. The pointer jumps there, then 0.2 s, or 12 frames, of
            // OnMouseDrag follow.
            Vector3 to = new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), 0f);
            Input.mousePosition = Camera.main.WorldToScreenPoint(to);
            Host.Run(0.2f);
        }
        Host.Release();
        return "";
    }

    static GameObject Find(string x)
    {
        // A number picks by index in Host.Objects, the order Look prints, and out of range gives
        // null. Anything else finds the first object with that name, active or not. An object
        // whose name is all digits can therefore only be reached by its index.
        if (int.TryParse(x, out int i))
        {
            return i >= 0 && i < Host.Objects.Count ? Host.Objects[i] : null;
        }
        return Host.Objects.Find(o => o.name == x);
    }

    static string Look()
    {
        StringBuilder s = new StringBuilder();
        for (int i = 0; i < Host.Objects.Count; i++)
        {
            GameObject o = Host.Objects[i];
            Vector3 p = o.transform.position;
            s.Append(i + " " + o.name + (o.activeSelf ? "" : " (inactive)") + " at " + Show(p.x) + "," + Show(p.y) + "," + Show(p.z) + " rot " + Show(o.transform.rotation.eulerAngles.z));
            foreach (Component c in o.GetComponents<Component>())
            {
                s.Append(" | " + Describe(c));
            }
            s.AppendLine();
        }
        return s.ToString();
    }

    static string Describe(Component c)
    {
        if (c is SpriteRenderer r)
        {
            return "sprite " + Show(r.sprite) + " order " + r.sortingOrder;
        }
        if (c is Text t)
        {
            return "text \"" + t.text + "\"";
        }
        if (c is Button b)
        {
            return b.interactable ? "button" : "button (not interactable)";
        }
        if (c is Canvas canvas)
        {
            return canvas.enabled ? "canvas shown" : "canvas hidden";
        }
        if (c is Camera camera)
        {
            return "camera rect " + Show(camera.rect.x) + "," + Show(camera.rect.y) + "," + Show(camera.rect.width) + "," + Show(camera.rect.height);
        }
        // The game's own scripts, with their public fields as the inspector shows them.
        var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false) && f.DeclaringType.Assembly != typeof(Component).Assembly);
        // Fields declared in the engine assembly, such as Behaviour.enabled, and fields marked
        // NonSerialized are skipped. A script with a public field speed holding 2.5 reads as its
        // type name followed by " speed=2.5".
        return c.GetType().Name + fields.Aggregate("", (all, f) => all + " " + f.Name + "=" + Show(f.GetValue(c)));
    }

    static string Show(object v)
    {
        // Components are tested before other engine objects, so a reference to one shows its
        // GameObject's name rather than the component's own name.
        if (v is Component c)
        {
            return c.gameObject.name;
        }
        if (v is UnityEngine.Object o)
        {
            return o.name;
        }
        if (v is Array a)
        {
            return "[" + string.Join(",", a.Cast<object>().Select(Show)) + "]";
        }
        if (v is float f)
        {
            // At most two decimals with a dot: 3.14159 shows as 3.14 and 2 as 2.
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }
        // A null value, including an unset reference, shows as "-".
        return v == null ? "-" : v.ToString();
    }
}
