/*
 * Load copies a LevelObjectData's path, position and scale onto this object and leaves its
 * rotation unchanged.
 */
using UnityEngine;

public class LevelObjectController : MonoBehaviour
{
    public string path;

    public void Load(LevelObjectData data)
    {
        path = data.path;
        transform.position = data.pos;
        transform.localScale = data.scale;
    }
}
