using UnityEngine;

/// <summary>
/// A prefab placed in a level; rotation holds Euler angles.
/// </summary>
[System.Serializable]
public class LevelObject
{
	public GameObject prefab;
	public Vector3 position;
	public Vector3 rotation;
}
