/*
 * One-shot switch: the first collision with an object tagged "tennis ball" or "blade" starts the
 * first object tagged "movingpad" moving. It also shows that pad's left fire and nudges this
 * button down by 0.05 units.
 */
using UnityEngine;

public class MovingPadButton : MonoBehaviour
{

    private bool isActive;

    // Use this for initialization
    void Start()
    {
        isActive = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (isActive == false)
        {
            if (coll.gameObject.tag == "tennis ball" || coll.gameObject.tag == "blade")
            {
                isActive = true;
                // Takes element 0 of the tag search, so if several pads exist only one of them is
                // started.
                MovingPad mp = GameObject.FindGameObjectsWithTag("movingpad")[0].GetComponent<MovingPad>();
                if (mp != null)
                {
                    mp.canMove = true;
                    mp.fireLeft.SetActive(true);

                    gameObject.transform.Translate(0, -0.05f, 0);
                }
            }
        }
    }
}
