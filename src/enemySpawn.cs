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
    Vector2 superVect;
    public GameObject enemyPrefab;
	// Use this for initialization
	void Start ()
    {
        timeSnap = Time.time;
        superVect = transform.position;
    }
	// Update is called once per frame
	void FixedUpdate ()
    {
        timer = Time.time-timeSnap;
        if (timer >= 10)
        {
            for(int i = 0; i < EPS ; i++)
            {
                superVect = new Vector2(Random.Range(xmin, xman), superVect.y);
                Instantiate(enemyPrefab, superVect, enemyPrefab.transform.rotation);
            }
            timeSnap = Time.time;
        }
	}
}
