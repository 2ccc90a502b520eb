/*
 * Receives pointer-enter events from the EventSystem and takes no action on them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TrashBin : MonoBehaviour, IPointerEnterHandler
{ 
    public void OnPointerEnter(PointerEventData eventData)
    {
    }
}
