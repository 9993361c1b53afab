/*
 * Drives one enemy. Until it spots the player, it wanders left or right at random about once a
 * second. Spotting uses a horizontal raycast in its facing direction against the Player layer.
 * After that it fires a projectile at the player's current position every fireCoolDown seconds.
 * cooldown holds the time of the last wander or shot and serves both timers, and kill freezes all
 * of this and starts the death animation and sound.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Rigidbody2D body;
    private bool stop = false;

    private float enemyMoveSpeed = 145;

    private bool targetFound = false;

    private Vector2 targetCoord;

    /// <summary>
    /// Ray direction of length 10; its sign follows facingRight and is flipped together with the
    /// sprite in Wander.
    /// </summary>
    private Vector2 aiming = -Vector2.right * 10;

    private float shootDistance = 8;

    private int layerMask;

    public GameObject weaponry;

    public Transform gunarm;

    private bool facingRight = false;

    /// <summary>
    /// Time of the last wander or shot; FixedUpdate measures elapsed time against it.
    /// </summary>
    public float cooldown = 1;

    private float moveChance = .8f;

    private float fireCoolDown = 2;

    public void kill()
    {
        stop = true;
        GetComponent<EnemyAnimation>().setEnemyAnimation("enemyDeath");
        GetComponent<EnemySounds>().playsounds(0);
    }
    private void Target()
    {
        targetCoord = AllMove._allMove.player.transform.position;
    }

    private void Wander()
    {
        // The integer Random.Range excludes its upper bound, so chance is 0 or 1 with equal odds.
        int chance = Random.Range(0,2);
        if(chance == 0)
        {
            // Pushes right only while x speed is below 2, which limits the speed built up by
            // repeated wanders.
            if (body.velocity.x < 2)
            {
                body.AddForce(Vector2.right * enemyMoveSpeed);
                GetComponent<EnemySounds>().playsounds(3);
                if (!facingRight)
                {
                    facingRight = true;
                    aiming = Vector2.right * 10;
                    AllMove._allMove.FlipMe(gameObject);
                }
            }
        }
        else if(chance == 1)
        {
            if (body.velocity.x > -2)
            {
                body.AddForce(-Vector2.right * enemyMoveSpeed);
            }
            GetComponent<EnemySounds>().playsounds(3);
            if (facingRight)
            {
                facingRight = false;
                aiming = -Vector2.right * 10;
                AllMove._allMove.FlipMe(gameObject);
            }
        }
    }

    void Awake()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        Target();
        // Bit mask with only the Player layer set, so the raycast ignores colliders on every other
        // layer.
        layerMask = 1 << LayerMask.NameToLayer("Player");
    }


    private bool CheckTarget()
    {
        bool endResult = false;
        Target();

        // Casts shootDistance (8) units from the enemy along aiming, counting only colliders on
        // the Player layer.
        RaycastHit2D hit = Physics2D.Raycast(body.transform.position, aiming, shootDistance, layerMask);
        if(hit.collider != null)
        {
            Debug.Log(hit.collider.name);
            endResult = true;
        }
        return endResult;
    }

	void FixedUpdate () 
    {
        if (!stop)
        {
            // Seconds since the last wander or shot; for example, at Time.time 5.5 with cooldown 4
            // it is 1.5, enough to wander (over 1) but not to fire again (over 2).
            float timeSnap = Time.time - cooldown;
            if(timeSnap > 1 && !targetFound)
            {
                cooldown = Time.time;

                Wander();
            }
            // targetFound is never cleared, so once the player is spotted the enemy stops
            // wandering and searching. From then on it only fires every fireCoolDown seconds at a
            // freshly read player position.
            if (!targetFound)
            {
                if (CheckTarget())
                {
                    targetFound = true;

                    Fire();
                    cooldown = Time.time;
                }
            }
            else if(targetFound && timeSnap > fireCoolDown)
            {
                Target();
                Fire();
                cooldown = Time.time;
            }
        }
	}

    private void Fire()
    {
        GameObject enemyBullet = Instantiate(weaponry , gunarm.position , weaponry.transform.rotation) as GameObject;
        // The projectile gets the player position from the last Target call, so later player
        // movement does not steer it.
        enemyBullet.GetComponent<enemyProjectile>().setTarget(targetCoord);
        GetComponent<EnemyAnimation>().setEnemyAnimation("enemyAttack");
        GetComponent<EnemySounds>().playsounds(1);
        GetComponent<EnemySounds>().playsounds(2);
    }
}
