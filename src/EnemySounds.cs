/*
 * Plays one of the enemy's audio sources by index; Enemy uses 0 on death, 1 and 2 when firing, and
 * 3 when wandering.
 */
using UnityEngine;

public class EnemySounds : MonoBehaviour
{
    public AudioSource[] EnemySound;
	void Start ()
    {
	
	}

	void Update ()
    {
	
	}

    public void playsounds(int soundid)
    {
        EnemySound[soundid].Play();
    }
}
