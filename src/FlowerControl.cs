/*
 * Swings two left and two right leaf objects in opposite directions by one degree per physics step
 * while the open flag is set; Open sets that flag.
 */
using UnityEngine;

public class FlowerControl : MonoBehaviour
{

    public GameObject[] LeftSide = new GameObject[2];
    public GameObject[] RightSide = new GameObject[2];
    /// <summary>
    /// Steps left before the flag clears; from the start that is 90 one-degree steps, a quarter
    /// turn.
    /// </summary>
    private int count = 90;

    private bool leavesOpen = true;

    public void Open()
    {
        leavesOpen = true;
    }
    void FixedUpdate()
    {
        if (leavesOpen)
        {
            Rotate();
        }
    }

    private void Rotate()
    {
        count--;
        for (int i = 0; i < 2; i++)
        {
            LeftSide[i].transform.Rotate(0, 0, 1);
            RightSide[i].transform.Rotate(0, 0, -1);
        }
        if(count == 0)
        {
            leavesOpen = false;
        }
    }
}
