/*
 * Caches the renderer's starting sprite in Awake, and in every frame where Original differs from
 * it, assigns that cached sprite to the renderer again.
 */
using UnityEngine;

public class replicateSprite : MonoBehaviour
{
    public Sprite Original;
    private Sprite current;

    private SpriteRenderer sr;

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        current = sr.sprite;
    }
    void Start()
    {

    }


    void Update()
    {
        if (Original != current)
        {
            sr.sprite = current;
        }
    }
}
