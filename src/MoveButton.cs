/*
 * Lets the user drag a UI panel by pressing on this object. Pointer down stores the offset between
 * the panel's anchored position and the pointer. While the button is held, FixedUpdate keeps
 * placing the panel at pointer plus offset. Pointer positions are converted to canvas
 * reference-resolution units so they can be compared with anchoredPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveButton : MonoBehaviour,IPointerDownHandler, IPointerClickHandler , IPointerUpHandler     
{
    [SerializeField]
    private RectTransform panel;
    [SerializeField]
    private CanvasScaler canvasScaler;

    private Vector2 offset;
    private bool move;

    void FixedUpdate () {
        if (move)
        {
            Debug.Log("Move " + Camera.main.ScreenToViewportPoint(Input.mousePosition)+"___"+canvasScaler.referenceResolution);
            panel.anchoredPosition3D = GetMousePosition() + offset;
        }

	}

    public void OnPointerDown(PointerEventData eventData)
    {
        // Keeping this offset holds the grabbed point under the pointer instead of snapping the
        // panel's anchor to it.
        offset = panel.anchoredPosition - GetMousePosition();

        move = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        move = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Move " + eventData.position +"|||" + Input.mousePosition+ "___" + panel.anchoredPosition3D);
        panel.anchoredPosition = GetMousePosition() + offset;
    }

    private void OnMouseDrag()
    {
        panel.anchoredPosition3D = GetMousePosition() + offset;
    }

    /// <summary>
    /// Maps the pointer to viewport 0–1 and scales it by the reference resolution; with a reference
    /// of 1920x1080, a pointer at the screen center gives (960, 540).
    /// </summary>
    private Vector2 GetMousePosition()
    {
        return Vector2.Scale(Camera.main.ScreenToViewportPoint(Input.mousePosition) , canvasScaler.referenceResolution);

    }
}
