using UnityEngine;

public class Wood : MonoBehaviour
{
    #region: member variables
    #endregion

    #region: Public API
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //if click on the wood with finger or mouse, change layer to Default and remove this
        //from the screen
        if (Input.touchCount == 1 || Input.GetMouseButtonDown(0))
        {
            // The touch check is true on every frame a single finger rests, not only the first.
            // Input.mousePosition follows that touch.
            Vector3 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Vector2 tap2D = new Vector2(tap.x, tap.y);
            // OverlapPoint returns one collider, so where blocks overlap only the returned one is
            // removed.
            bool detectBox = (GetComponent<Collider2D>() == Physics2D.OverlapPoint(tap2D));
            if (detectBox)
            {
                // Levels 2 and 61 hide every tutorial object on the first block removed.
                if (PlayerPrefs.GetInt(Constant.SELECTED_LEVEL, 1) == 2 || PlayerPrefs.GetInt(Constant.SELECTED_LEVEL, 1) == 61)
                {
                    GameObject[] tutorials = GameObject.FindGameObjectsWithTag("tutorial");
                    if (tutorials != null)
                        for (int i = 0; i < tutorials.Length; i++)
                            tutorials[i].SetActive(false);
                }

                GameObject go = GameObject.Find("UIScript");
                if (go != null)
                {
                    go.GetComponent<AudioSource>().PlayOneShot(
                        go.GetComponent<GamePlayUIScript>().removeWoodSound);
                }

                // Deactivated rather than destroyed, so the object stays in the scene.
                gameObject.SetActive(false);
            }
        }
    }
    #endregion
}
