/*
 * Gives other scripts a static handle to the most recently awakened instance, quits the app while
 * Escape is held, and mirrors objects by toggling their x scale.
 */
using UnityEngine;

public class AllMove : MonoBehaviour
{
    public static AllMove _allMove;

    public GameObject player;
    public GameObject player_prfab;

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
	void Awake()
    {
        _allMove = this;
	}
   public void FlipMe(GameObject g)
    {
        Vector3 theScale = g.transform.localScale;
        // Only an exact 1 or -1 is swapped; any other x scale, such as 2, is left as it is.
        if (theScale.x == 1)
        {
            theScale.x = -1;
        }
        else if (theScale.x == -1)
        {
            theScale.x = 1;
        }

        g.transform.localScale = theScale;
    }
}
