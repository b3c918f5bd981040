// Stands in for the Unity player and the game's scene: it builds the scene that the Unity editor
// would hold, runs the player loop, presses buttons from typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds one copy of the scene and drives it frame by frame; the engine state it touches lives in
/// statics shared by every player.
/// </summary>
public class Player
{
    const float FrameTime = 1f / 60;
    /// <summary>
    /// Each player builds a fresh scene, so no script or field is shared between players; the end
    /// scene later replaces this list.
    /// </summary>
    List<GameObject> scene = MainScene();
    /// <summary>
    /// Keyed by script instance, so Start runs once per script however many frames pass.
    /// </summary>
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    /// <summary>
    /// The cursor and requested scene are statics that outlive a player, so without this reset a
    /// new player would inherit the last one's cursor or a pending scene change.
    /// </summary>
    public Player()
    {
        // A new player starts with the system's cursor and no scene asked for.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        SceneManager.requested = null;
    }

    static void Main()
    {
        Application.quitting += () => Environment.Exit(0);
        Player player = new Player();
        // This first frame runs every Start, so the first screen already shows the initial texts
        // and hidden objects.
        player.Frame();
        Console.WriteLine(player.Screen());
        string line;
        while((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if(words.Length == 0)
            {
                continue;
            }
            // A lone word counts as 1, so "wait" waits one second and a bare name presses once;
            // the invariant culture makes "2.5" parse the same everywhere.
            float number = 1;
            if(words.Length > 2 || (words.Length == 2 && !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
            {
                Console.WriteLine("Type a button's name with an optional count, or wait N.");
                continue;
            }
            if(words[0] == "wait")
            {
                player.Wait(number);
            }
            else
            {
                // The count is a float, so "Click 2.5" presses three times (0, 1 and 2 are below
                // 2.5) and zero or less presses nothing; the first missing button stops the rest.
                for(int i = 0; i < number; i++)
                {
                    if(!player.Press(words[0]))
                    {
                        Console.WriteLine("There is no button " + words[0] + " on the screen.");
                        break;
                    }
                }
            }
            Console.WriteLine(player.Screen());
        }
    }

    /// <summary>
    /// Does the editor's wiring: each script gets the objects it shows, hides or reads, each
    /// pressable object gets an Image so the screen can gray it, and each Text sits on the object
    /// whose line shows it.
    /// </summary>
    static List<GameObject> MainScene()
    {
        GameObject clickObject = new GameObject("Click");
        GameObject clickCounterObject = new GameObject("ClickCounter");
        GameObject buyHackerObject = new GameObject("BuyHacker");
        GameObject clicksPerSecondObject = new GameObject("ClicksPerSecond");
        GameObject workObject = new GameObject("Work");
        GameObject moneyCounterObject = new GameObject("MoneyCounter");
        GameObject buildingObject = new GameObject("Building");
        GameObject clicksPerClickObject = new GameObject("ClicksPerClick");
        GameObject buySnacksObject = new GameObject("BuySnacks");
        GameObject giveawayObject = new GameObject("Giveaway");
        GameObject cursorObject = new GameObject("CursorSet");

        Click click = clickObject.AddComponent<Click>();
        clickObject.AddComponent<Image>();
        click.clickButton = clickObject;
        click.clickCounterObject = clickCounterObject;
        click.buyHackerObject = buyHackerObject;
        click.buildingObject = buildingObject;
        click.workObject = workObject;
        click.moneyCounterObject = moneyCounterObject;
        click.clicksPerSecondObject = clicksPerSecondObject;
        click.clicksPerClickObject = clicksPerClickObject;
        click.buySnacksObject = buySnacksObject;
        click.giveawayObject = giveawayObject;
        click.clickCounterText = clickCounterObject.AddComponent<Text>();

        BuyHacker buyHacker = buyHackerObject.AddComponent<BuyHacker>();
        buyHackerObject.AddComponent<Image>();
        buyHacker.clickButton = click;
        buyHacker.thisObject = buyHackerObject;
        buyHacker.workObject = workObject;
        buyHacker.buildingObject = buildingObject;
        buyHacker.clicksPerSecondObject = clicksPerSecondObject;
        buyHacker.info = buyHackerObject.AddComponent<Text>();
        buyHacker.clicksPerSecondText = clicksPerSecondObject.AddComponent<Text>();

        Work work = workObject.AddComponent<Work>();
        workObject.AddComponent<Image>();
        work.clickButton = click;
        work.thisObject = workObject;
        work.moneyCounterObject = moneyCounterObject;
        work.workText = workObject.AddComponent<Text>();
        work.moneyCounterText = moneyCounterObject.AddComponent<Text>();

        Building building = buildingObject.AddComponent<Building>();
        buildingObject.AddComponent<Image>();
        building.clickButton = click;
        building.workButton = work;
        building.thisObject = buildingObject;
        building.clicksPerClickObject = clicksPerClickObject;
        building.buySnacksObject = buySnacksObject;
        building.giveawayObject = giveawayObject;
        building.info = buildingObject.AddComponent<Text>();
        building.clicksPerClickText = clicksPerClickObject.AddComponent<Text>();
        building.cursorTexture = new Texture2D { name = "hacker cursor" };

        BuySnacks buySnacks = buySnacksObject.AddComponent<BuySnacks>();
        buySnacksObject.AddComponent<Image>();
        buySnacks.workButton = work;
        buySnacks.buyHackerButton = buyHacker;
        buySnacks.thisObject = buySnacksObject;
        buySnacks.buySnacksText = buySnacksObject.AddComponent<Text>();
        buySnacks.cost = 10;

        Giveaway giveaway = giveawayObject.AddComponent<Giveaway>();
        giveawayObject.AddComponent<Image>();
        giveaway.workButton = work;
        giveaway.thisObject = giveawayObject;
        giveaway.giveawayText = giveawayObject.AddComponent<Text>();

        cursorObject.AddComponent<CursorSet>().cursorTexture = new Texture2D { name = "cursor" };

        // This order is the order in which scripts start and update each frame, and the order of
        // the screen's lines.
        return new List<GameObject> { clickObject, clickCounterObject, buyHackerObject, clicksPerSecondObject, workObject, moneyCounterObject,
            buildingObject, clicksPerClickObject, buySnacksObject, giveawayObject, cursorObject };
    }

    static List<GameObject> EndScene()
    {
        GameObject endObject = new GameObject("End");
        endObject.AddComponent<End>();
        return new List<GameObject> { endObject };
    }

    /// <summary>
    /// Returns the first object of that name in the current scene, or null; after the end scene
    /// loads, only End is found.
    /// </summary>
    public GameObject Find(string name)
    {
        return scene.Find(gameObject => gameObject.name == name);
    }

    /// <summary>
    /// One frame of Unity's player loop, with an optional button press between the starts and the
    /// updates. Returns false when the pressed button is not on the screen.
    /// </summary>
    public bool Frame(string press = null)
    {
        Time.deltaTime = FrameTime;
        // Without a method this only starts new or newly active scripts, so the pressed script has
        // had its Start before Clicked.
        Run(null);
        MonoBehaviour button = press == null ? null : Button(press);
        if(button != null)
        {
            Call(button, "Clicked");
        }
        // Objects shown by the press start here just before their first Update; objects shown by
        // an Update start in this pass only if they come later in the list, otherwise in the next
        // frame.
        Run("Update");
        // Only "End-Game" swaps scenes, and only after every Update has run; any other name stays
        // in requested unused.
        if(SceneManager.requested == "End-Game")
        {
            scene = EndScene();
            SceneManager.requested = null;
        }
        // False only when a press was asked for and no active object of that name has a Clicked
        // script; the frame has still run.
        return press == null || button != null;
    }

    /// <summary>
    /// Checking the button first means a missing or hidden button returns false without a frame, so
    /// game time does not move.
    /// </summary>
    public bool Press(string name)
    {
        return Button(name) != null && Frame(name);
    }

    /// <summary>
    /// Rounds to whole frames: 1.4 seconds is 84 frames, 0.1 is 6 and 10 is 600; anything under
    /// half a frame runs none.
    /// </summary>
    public void Wait(float seconds)
    {
        for(int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Frame();
        }
    }

    /// <summary>
    /// Starts every script of an active object that has not started, then calls the method on it.
    /// </summary>
    void Run(string method)
    {
        // The active check is made per script, so a script that hides its own object stops the
        // later scripts on that object for this pass.
        foreach(GameObject gameObject in scene)
        {
            foreach(MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
            {
                if(gameObject.activeSelf)
                {
                    // Add is true only the first time a script is seen on an active object, so
                    // scripts on hidden objects start once their object is shown.
                    if(started.Add(script))
                    {
                        Call(script, "Start");
                    }
                    if(method != null)
                    {
                        Call(script, method);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first script on an active object of that name with a Clicked method, public or not;
    /// otherwise null.
    /// </summary>
    MonoBehaviour Button(string name)
    {
        GameObject gameObject = Find(name);
        if(gameObject == null || !gameObject.activeSelf)
        {
            return null;
        }
        foreach(MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
        {
            if(Method(script, "Clicked") != null)
            {
                return script;
            }
        }
        return null;
    }

    static MethodInfo Method(MonoBehaviour script, string name)
    {
        return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    static void Call(MonoBehaviour script, string name)
    {
        // Scripts lacking the method are skipped, so Start and Update are optional; calls pass no
        // arguments.
        Method(script, name)?.Invoke(script, null);
    }

    public string Screen()
    {
        List<string> lines = new List<string>();
        if(Cursor.texture != null)
        {
            lines.Add("Cursor: " + Cursor.texture.name);
        }
        foreach(GameObject gameObject in scene)
        {
            if(gameObject.activeSelf)
            {
                Image image = gameObject.GetComponent<Image>();
                Text text = gameObject.GetComponent<Text>();
                // Gray means the Image differs from white in any channel; objects without an Image
                // are never gray.
                bool gray = image != null && !image.color.Equals(Color.white);
                // Line breaks become " / ", so "You Clicked:\n1 Time" prints as "[ClickCounter]
                // You Clicked: / 1 Time".
                lines.Add("[" + gameObject.name + (gray ? ", gray]" : "]") + (text == null ? "" : " " + text.text.Replace("\n", " / ")));
            }
        }
        return string.Join("\n", lines) + "\n";
    }
}
