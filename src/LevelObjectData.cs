/*
 * A serializable asset path, position and scale, which LevelObjectController.Load applies.
 */
using UnityEngine;

[System.Serializable]
public class LevelObjectData
{
    public string path;
    public Vector3 pos, scale;
}
