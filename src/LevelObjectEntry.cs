/*
 * A MonoBehaviour holding one prefab reference in a serialized non-public field.
 */
using UnityEngine;

public class LevelObjectEntry : MonoBehaviour
{
    [SerializeField]
    protected GameObject prefab;
}
