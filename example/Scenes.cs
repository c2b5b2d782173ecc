// The four scenes as ../shared/scenes.md lays them out, built when SceneManager loads them,
// as Unity would load its .unity files (which are not written here).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code: every builder starts with a camera, adds a "Main" object
/// holding the scene's script, and links buttons, popups and pictures to it by assigning their
/// fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys are the names passed to SceneManager.LoadScene; the indexer replaces an existing entry.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["Title"] = BuildTitle;
        Host.Scenes["Select"] = BuildSelect;
        Host.Scenes["Main"] = BuildMain;
        Host.Scenes["Gallery"] = BuildGallery;
    }

    static void BuildTitle()
    {
        BuildCamera();
        Add<titleMain>("Main");
        // The popup is built first because Start and the three buttons inside it all take it as
        // Can2; Start stays at the root while the other three become its children.
        Canvas pop = Popup("LoadPopup");
        Btn<gameStart>("Start").Can2 = pop;
        Btn<galStart>("Gallery");
        Btn<loadBtn>("Continue", pop).Can2 = pop;
        Btn<noLoadBtn>("NewGame", pop).Can2 = pop;
        Btn<canLoadBtn>("Cancel", pop).Can2 = pop;
    }

    static void BuildSelect()
    {
        BuildCamera();
        selectMain main = Add<selectMain>("Main");
        main.Txt = Add<Text>("Header");
        main.Lock = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Integer i / 2 picks the row and i % 2 the column of a 2 by 2 grid: Stage1 at (-1.5,
            // 1.5), Stage2 (1.5, 1.5), Stage3 (-1.5, -1.5), Stage4 (1.5, -1.5).
            Vector3 at = new Vector3(i % 2 * 3f - 1.5f, 1.5f - i / 2 * 3f, 0f);
            selStage stage = Add<selStage>("Stage" + (i + 1));
            stage.transform.position = at;
            stage.Stg = i + 1;
            // Gives Stage1 {true, true, false, false}, Stage2 {true, true, true, false}, and
            // Stage3 and Stage4 all true.
            stage.Mod = new bool[] { true, true, i > 0, i > 1 };
            main.Lock[i] = new GameObject("Lock" + (i + 1));
            main.Lock[i].transform.position = at;
        }
        Canvas pop = Popup("Canvas2");
        for (int i = 0; i < 4; i++)
        {
            // MdBtn0 to MdBtn3 get Mod 2 to 5, so a test picks difficulty m by clicking MdBtn(m -
            // 2).
            Btn<start>("MdBtn" + i, pop).Mod = i + 2;
        }
        Btn<selCansel>("Cancel", pop);
        Btn<selEndBtn>("Back");
    }

    static void BuildMain()
    {
        BuildCamera();
        pazuMain main = Add<pazuMain>("Main");
        foreach (string name in new[] { "parts1", "parts2", "parts3", "parts4", "parts5", "parts3_2", "parts4_2", "parts5_2" })
        {
            // GetField looks each name up as a public field of pazuMain; a name with no such field
            // returns null and SetValue then throws.
            typeof(pazuMain).GetField(name).SetValue(main, Prefab(name));
        }
        // Only Waku starts visible; the first Motoe is kept only by the Hint button.
        Picture<readWaku>("Waku", true);
        GameObject motoe = Picture<readMotoe>("Motoe", false);
        main.Motoe2 = Picture<readMotoe>("Motoe2", false);
        main.ClrTxt = Add<Text>("ClearText");
        main.SpStella = Stars();
        Btn<allRotate>("AllRotate");
        showPic hint = Btn<showPic>("Hint");
        hint.Motoe = motoe;
        hint.Main = main.gameObject;
        // As on the title, End holds the quit popup without being inside it, while Save, Quit and
        // Cancel are its children.
        Canvas pop = Popup("QuitPopup");
        endBtn end = Btn<endBtn>("End");
        end.Main = main.gameObject;
        end.Can2 = pop;
        saveBtn save = Btn<saveBtn>("Save", pop);
        save.Main = main.gameObject;
        save.Can2 = pop;
        Btn<noSaveBtn>("Quit", pop).Can2 = pop;
        Btn<canSaveBtn>("Cancel", pop).Can2 = pop;
    }

    static void BuildGallery()
    {
        BuildCamera();
        galMain main = Add<galMain>("Main");
        main.Motoe = Picture<galReadMotoe>("Motoe", true);
        main.Modtxt = Add<Text>("ModeName");
        main.SpStella = Stars();
        for (int i = 0; i < 3; i++)
        {
            galBtn button = Btn<galBtn>("Button" + (i + 1));
            button.Motoe = main.Motoe;
            button.Main = main.gameObject;
            button.Mod = i + 2;
        }
        Btn<galEndBtn>("Back");
    }

    static void BuildCamera()
    {
        AspectKeeper keeper = Add<AspectKeeper>("Camera");
        Camera camera = keeper.gameObject.AddComponent<Camera>();
        // Both fields are private instance fields, hence the NonPublic and Instance flags; the
        // ratio is 16:9.
        BindingFlags inspector = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(AspectKeeper).GetField("targetCamera", inspector).SetValue(keeper, camera);
        typeof(AspectKeeper).GetField("aspectVec", inspector).SetValue(keeper, new Vector2(16f, 9f));
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // A UI button with its script, whose Btn field is that button.
    static T Btn<T>(string name, Canvas popup = null) where T : MonoBehaviour, new()
    {
        Button button = Add<Button>(name);
        button.transform.parent = popup == null ? null : popup.transform;
        T script = button.gameObject.AddComponent<T>();
        // Every script type passed here needs a public field named Btn, or GetField returns null
        // and this line throws.
        typeof(T).GetField("Btn").SetValue(script, button);
        return script;
    }

    static Canvas Popup(string name)
    {
        Canvas canvas = Add<Canvas>(name);
        canvas.enabled = false;
        return canvas;
    }

    static GameObject Picture<T>(string name, bool active) where T : MonoBehaviour, new()
    {
        GameObject o = Add<SpriteRenderer>(name).gameObject;
        o.AddComponent<T>();
        o.SetActive(active);
        return o;
    }

    static GameObject[] Stars()
    {
        GameObject[] stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            stars[i] = Picture<stella>("Stella" + (i + 1), true);
            // Index 0 of each star's sprite array is star_off and index 1 star_on.
            stars[i].GetComponent<stella>().sprite = new[] { Resources.Load<Sprite>("star_off"), Resources.Load<Sprite>("star_on") };
        }
        return stars;
    }

    // A prefab asset: kept out of the scene, only its clones are in it.
    static GameObject Prefab(string name)
    {
        GameObject o = Picture<parts>(name, true);
        // Removing it from Host.Objects keeps the Play helpers from finding it; the pieces they
        // see are clones such as "parts2(Clone)".
        Host.Objects.Remove(o);
        return o;
    }
}
