/*
 * Every 10 seconds, spawns EPS enemies at random x positions between xmin and xman, all at the
 * spawner's starting height.
 */
using UnityEngine;

public class enemySpawn : MonoBehaviour
{
    public float xmin;
    public float xman;
    [Range(0,10)]
    public int EPS = 1;
    float timer;
    float timeSnap;
    float timecode;
    Vector2 spawnPoint;
    public GameObject enemyPrefab;
	// Use this for initialization
	void Start ()
    {
        timeSnap = Time.time;
        spawnPoint = transform.position;
    }
	// Update is called once per frame
	void FixedUpdate ()
    {
        timer = Time.time-timeSnap;
        // timeSnap resets after each batch, so batches come 10 s apart; EPS 0 spawns nothing.
        if (timer >= 10)
        {
            for(int i = 0; i < EPS ; i++)
            {
                // The float Random.Range can return either bound, so both ends of the x range are
                // possible.
                spawnPoint = new Vector2(Random.Range(xmin, xman), spawnPoint.y);
                Instantiate(enemyPrefab, spawnPoint, enemyPrefab.transform.rotation);
            }
            timeSnap = Time.time;
        }
	}
}
