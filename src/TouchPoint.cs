using UnityEngine;

public class TouchPoint : MonoBehaviour {
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // Puts the point at the pointer's place in the world.
    public void SetPosition()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(point.x, point.y, 0);
    }
}
