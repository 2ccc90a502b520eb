/*
 * While the left mouse button is held, shows touchPoint and keeps moving it, then hides it on
 * release. On the press frame it also casts a ray from the main camera and destroys the nearest
 * object hit.
 */
using UnityEngine;

public class TouchSelector : MonoBehaviour {
    [SerializeField]
    private TouchPoint touchPoint;

    void Update () {
        if(Input.GetMouseButtonDown(0))
        {
            touchPoint.Show();
        }
        if (Input.GetMouseButtonUp(0))
        {
            touchPoint.Hide();
        }
        if(Input.GetMouseButton(0))
        {
            touchPoint.SetPosition();
        }
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Physics.Raycast only hits 3D colliders, not 2D ones.
            if (Physics.Raycast(ray, out hit))
            {
                Destroy(hit.transform.gameObject);
            }
        }
    }
}
