// Stands in for Unity's part: builds what the scene holds and plays its frames.
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Empties the shared scene and then builds every object. The enemy and powerup start inactive,
    /// so frames skip them and FindObjectsOfType leaves them out; they serve as prefabs for the
    /// Spawn Manager. The returned component gives callers the player's fields.
    /// </summary>
    public static PlayerController Load()
    {
        Object.scene.Clear();
        GameObject enemy = new("Enemy", new Rigidbody(), new Collider(), new Enemy()) { tag = "Enemy", activeSelf = false };
        GameObject powerup = new("Powerup", new Collider { isTrigger = true }) { tag = "Powerup", activeSelf = false };
        new GameObject("Focal point", new RotateCamera());
        new GameObject("Spawn Manager", new SpawnManager { enemy = enemy, powerupprefab = powerup });
        PlayerController player = new() { powerindicator = new GameObject("Powerup Indicator") };
        new GameObject("Player", new Rigidbody(), new Collider(), player);
        return player;
    }

    public static void Run(float vertical, float horizontal, int frames)
    {
        // The axes are set once and held for every frame of the run. Each frame adds 0.02 to
        // Time.time, so 50 frames are one simulated second.
        Input.axes["Vertical"] = vertical;
        Input.axes["Horizontal"] = horizontal;
        for (int i = 0; i < frames; i++)
            Object.PlayFrame(0.02f);
    }

    static void Main()
    {
        Load();
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            // Each line holds "vertical horizontal frames", such as "1 0 50". The frame count is
            // parsed as a float and then truncated to an int.
            float[] input = line.Split(' ').Select(float.Parse).ToArray();
            Run(input[0], input[1], (int)input[2]);
            foreach (GameObject o in Object.scene.Where(o => o.activeSelf))
                System.Console.WriteLine(o.name + " " + o.transform.position);
        }
    }
}
