/*
 * Treats the planet as 36 tiles of 10 degrees with humidity, fire and trees; Update turns
 * rotationAngle by the lizard's movement times speed, CurrentTile maps the angle to a tile, and
 * CreateTree puts a tree on a wrapped tile.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlanetScript : MonoBehaviour
{
    public float[] hums = new float[36];
    public float[] fires = new float[36];
    public List<GameObject> trees = new List<GameObject>();
    // Degrees the planet has turned under the lizard, in [0, 360).
    public float rotationAngle;

    void Update()
    {
        // Walking left turns the planet toward higher tile indices.
        rotationAngle -= Lizard.Instance.movePosition.x * Lizard.Instance.speed;
        // C# % keeps the sign: -5 wraps to (-5 + 360) % 360 = 355.
        rotationAngle = (rotationAngle % 360 + 360) % 360;
    }

    public int mod(int tile)
    {
        // mod(-1) is 35 and mod(37) is 1.
        return (tile % hums.Length + hums.Length) % hums.Length;
    }

    int TileAt(float angle)
    {
        return (int)System.Math.Floor(angle / 10);
    }

    public int CurrentTile()
    {
        return TileAt(rotationAngle);
    }

    public void CreateTree(float angle, int offset)
    {
        GameObject tree = new GameObject("Tree");
        tree.AddComponent<TreeScript>().tile = mod(TileAt(angle) + offset);
        trees.Add(tree);
    }
}
