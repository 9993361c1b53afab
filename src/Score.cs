/*
 * Keeps a running score and writes it under a heading into the attached Text; adding 0 in Awake
 * makes the label show 0 from the start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    Text sc;
    int score = 0;
    public static Score _score;

    void Awake()
    {
        _score = this;
        sc = GetComponent<Text>();
        addScore(0);
    }

    public void addScore(int val)
    {
        score += val;
        sc.text = "-Score-\n" + score;
    }
}
