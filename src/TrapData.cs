/*
 * Serializable record pairing a trap sprite and prefab with a center and a size.
 */
using UnityEngine;

[System.Serializable]
public class TrapData
{
    public Sprite sprite;
    public GameObject prefab;
    public Vector2 center, size;
}
