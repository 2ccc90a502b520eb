/*
 * Dialog that holds an entry prefab and a container, and calls Load when it starts.
 */
using UnityEngine.UI;
using UnityEngine;

public class TrapDialog : Dialog
{
    [SerializeField]
    private GameObject prefab;
    [SerializeField]
    private Transform container;
    // Use this for initialization
    private void Start()
    {
        Load();
    }

    private void Load()
    {
    }
}
