/*
 * UI Selectable that writes "Drag" to the log each frame the mouse drags on it.
 */
using UnityEngine;

public class MovablePanel : UnityEngine.UI.Selectable
{

    [SerializeField]
    private Transform panel;

    private void OnMouseDrag()
    {
        Debug.Log("Drag");
    }
}
