/*
 * Each physics step, sets this object's AudioSource to full volume when the AmmoManager object is
 * within longdis units, and to silence otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class volumeAj : MonoBehaviour
{
    private AudioSource sound;
    private GameObject player;

    public float longdis = 6f;
    // Start is called before the first frame update
    void Start()
    {
        sound = GetComponent<AudioSource>();
        player = AmmoManager._ammoManager.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        distance();
    }

    void distance()
    {
        // Converting to Vector2 drops z, so only x/y distance counts.
        Vector2 a=player.transform.position;
        Vector2 b=transform.position;
        float c = Vector2.Distance(a, b);

        // The comparison is strict, so with the default longdis a distance of exactly 6 gives
        // volume 0.
        if (c < longdis)
        {
            sound.volume = 1;
        }
        else
        {
            sound.volume = 0;
        }
    }
}
