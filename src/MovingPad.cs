/*
 * Once canMove is set, moves this object back and forth along its local x axis by speed each
 * frame. It turns around after covering maxMovingDistance and switches which fire object is shown.
 */
using UnityEngine;

public class MovingPad : MonoBehaviour
{
    public float speed;
    public float maxMovingDistance;
    public GameObject fireLeft;
    public GameObject fireRight;

    /// <summary>
    /// Distance covered on the current leg; it is reset to 0 at each turn, so any overshoot past
    /// the maximum is not carried over.
    /// </summary>
    private float currentMovingDistance;
    private bool isMoveRight;

    public bool canMove;

    // Use this for initialization
    void Start()
    {

        isMoveRight = true;
        currentMovingDistance = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove == true)
        {
            if (isMoveRight == true)
            {
                transform.Translate(speed, 0, 0);
                // The step is speed units per Update call, not scaled by time. With speed 0.25 and
                // a maximum of 1, four frames move right and then the direction flips.
                currentMovingDistance += speed;
                if (currentMovingDistance >= maxMovingDistance)
                {
                    isMoveRight = false;
                    currentMovingDistance = 0;
                    // Turning to move left shows fireRight and hides fireLeft; the turn back swaps
                    // them.
                    fireLeft.SetActive(false);
                    fireRight.SetActive(true);
                }
            }
            else
            {
                transform.Translate(-speed, 0, 0);
                currentMovingDistance += speed;
                if (currentMovingDistance >= maxMovingDistance)
                {
                    isMoveRight = true;
                    currentMovingDistance = 0;
                    fireLeft.SetActive(true);
                    fireRight.SetActive(false);
                }
            }
        }
    }
}
