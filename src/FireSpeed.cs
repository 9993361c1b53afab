/*
 * Governs a player shot's lifetime. The shot is handed back to AmmoManager after deathtime
 * seconds, or when it hits a vulnerable enemy, which it kills for 10 points. The released flag
 * guards destroyAmmo so the shared ammo count drops once per shot.
 */
using UnityEngine;

public class FireSpeed : MonoBehaviour
{
    float time;
    float timeSnap = 0;
    float deathtime = 2f;
    bool released = false;

    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.tag == "GroundConnect")
        {
        }
        else if(c.gameObject.tag == "enemy")
        {
            // A hit on an enemy outside its vulnerable frame does nothing here, and the shot keeps
            // going.
            bool vulnerable = c.gameObject.GetComponent<EnemyAnimation>().getEnemyVulnerable();
            if (vulnerable)
            {
                c.gameObject.GetComponent<Enemy>().kill();
                if (!released)
                {
                    released = true;
                    AmmoManager._ammoManager.destroyAmmo(gameObject);
                }
                Score._score.addScore(10);
            }
            
        }
    }
    void Start()
    {
        timeSnap = Time.time;
    }
	void FixedUpdate () 
    {
        time = Time.time - timeSnap;
        if(time >= deathtime && !released)
        {
            released = true;
            AmmoManager._ammoManager.destroyAmmo(gameObject);
        }
	}
    void Update()
    {

    }
}
