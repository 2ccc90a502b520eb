using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One level's objects, loaded from Resources by GamePlayUIScript.
/// </summary>
public class AssetLevelData : ScriptableObject
{
	public List<LevelObject> objects = new List<LevelObject> ();

	public List<LevelObject> GetAllObjects ()
	{
		return objects;
	}
}
