/*
 * ScriptableObject asset, created from the Custom/Items menu, that holds level item data.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Custom/Items")]
public class TrapList : ScriptableObject
{
    public LevelItemData[] items;
}
