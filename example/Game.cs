// The start, doing the engine's part: it loads the scene a game scene would hold, runs one frame a line of
// standard input, and at the end prints each object in the scene and the Text's text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Load must come first: it clears the engine's static scene and input before building, so every
// frame below runs on a fresh scene.
Game.Load();
for (string line; (line = Console.ReadLine()) != null;)
{
    Game.Frame(line);
}
Console.Write(Game.Report());

public static class Game
{
    /// <summary>
    /// Objects made with inScene false act as prefabs. They stay out of Engine.scene, so they never
    /// get Start or Update, and Find and Report skip them. Instantiate copies them into the scene.
    /// </summary>
    public static void Load()
    {
        Engine.Reset();
        // The camera is centred at the origin, so screen (400, 300) maps to world (0, 0) and (460,
        // 360) maps to (1, 1), at 60 pixels a unit.
        Make("Main Camera", true, 0, 0, -10).AddComponent<Camera>();
        Make("Ground");
        Player player = Make("Player").AddComponent<Player>();
        GameSystem gameSystem = Make("GameSystem").AddComponent<GameSystem>();
        // SetField finds each private field by its exact name, so these strings must match the
        // field names in the scripts.
        Engine.SetField(gameSystem, "stage1Prefab", Make("Stage1", false));
        Engine.SetField(gameSystem, "stage2Prefab", Make("Stage2", false));
        Engine.SetField(gameSystem, "player", player);
        // Instantiate clones the Transform too, so each enemy copy begins at the prefab's (1, -2).
        Engine.SetField(Make("EnemyManager").AddComponent<EnemyManager>(), "enemyPrefab", Make("Enemy", false, 1, -2).AddComponent<Enemy>());
        GameObject line = Make("Line", false);
        line.AddComponent<SpriteRenderer>();
        InputManager inputManager = Make("InputManager").AddComponent<InputManager>();
        Engine.SetField(inputManager, "linePrefab", line.AddComponent<Line>());
        Engine.SetField(inputManager, "text", Make("Text").AddComponent<Text>());
        Engine.SetField(inputManager, "zyuu", Make("Zyuu", false).AddComponent<Zyuu>().gameObject);
        Make("Sakura").AddComponent<Sakura>();
    }

    /// <summary>
    /// One frame of input: "mouse X Y", "touch X Y", "hit N [TAG]", "animend", or empty for none.
    /// </summary>
    public static void Frame(string line)
    {
        // RemoveEmptyEntries turns an empty or blank line into no words, so command is null and
        // the mouse button reads as released.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        // A touch line also holds mouse button 0 down, so scripts see it on both the mouse path
        // and the touch path.
        Input.mouseButton0 = command == "mouse" || command == "touch";
        // Touches last one frame only; any later line that is not a touch leaves none.
        Input.touches = new Touch[0];
        if (Input.mouseButton0)
        {
            Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
        }
        if (command == "touch")
        {
            Input.touches = new[] { new Touch { position = Input.mousePosition } };
        }
        else if (command == "hit")
        {
            Collider2D attack = new GameObject("Attack") { tag = words.Length > 2 ? words[2] : "Attack" }.AddComponent<Collider2D>();
            // N counts enemies in scene order, so after two idle frames "hit 1" is the second
            // clone, at x 3. The message arrives before this frame's Update runs.
            Engine.scene.Where(o => o.GetComponent<Enemy>() != null).ElementAt(int.Parse(words[1])).SendMessage("OnTriggerEnter2D", attack);
        }
        else if (command == "animend")
        {
            // ToList takes a snapshot because a handler may Destroy its own object, which removes
            // it from the scene list during the loop.
            foreach (GameObject obj in Engine.scene.ToList())
            {
                obj.SendMessage("OnAnimationFinish");
            }
        }
        Engine.Frame();
    }

    public static string Report()
    {
        // Only scene objects are listed, in the order they were added, with two decimals and the z
        // rotation.
        string report = "";
        foreach (GameObject obj in Engine.scene)
        {
            Transform t = obj.transform;
            report += string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}) scale ({3:0.00}, {4:0.00}) rotation {5:0.00}\n",
                obj.name, t.localPosition.x, t.localPosition.y, t.localScale.x, t.localScale.y, t.eulerAngles.z);
        }
        return report + GameObject.Find("Text").GetComponent<Text>().text + "\n";
    }

    private static GameObject Make(string name, bool inScene = true, float x = 0, float y = 0, float z = 0)
    {
        GameObject obj = new GameObject(name);
        obj.transform.localPosition = new Vector3(x, y, z);
        if (inScene)
        {
            Engine.scene.Add(obj);
        }
        return obj;
    }
}
