/*
 * Stores the tile a tree stands on, set by CreateTree and returned by GetTile.
 */
using UnityEngine;

public class TreeScript : MonoBehaviour
{
    public int tile;

    public int GetTile()
    {
        return tile;
    }
}
