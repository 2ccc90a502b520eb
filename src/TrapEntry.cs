/*
 * Spawns prefab at the origin with unit scale and attaches a LevelObjectController loaded with the
 * path "Traps/" plus the prefab name.
 */
using UnityEngine.UI;
using UnityEngine;

public class TrapEntry : LevelObjectEntry
{
    [SerializeField]
    private Vector2 size;
    public void CreateTrap()
    {
        var newTrap = Instantiate(prefab, Vector3.zero, Quaternion.identity);
        newTrap.transform.localScale = Vector3.one;
        var c = newTrap.AddComponent<LevelObjectController>();
        LevelObjectData data = new LevelObjectData();
        data.path = "Traps/" + prefab.name;
        data.pos = Vector3.zero;
        data.scale = Vector3.one;
        c.Load(data);

        // A size with magnitude 0.2 or less counts as unset, so no trigger box is added.
        if(size.magnitude>0.2f)
        {
            var boxColl = newTrap.AddComponent<BoxCollider2D>();
            boxColl.size = size;

            boxColl.isTrigger = true;
        }
    }
}
