using UnityEngine;

public class enemyProjectile : MonoBehaviour
{
    private Rigidbody2D bullet;
    private Vector2 origin;
    private float lerper = 0 ;

    private Vector2 target;

    private float spinspeed = 5;
    public void setTarget(Vector2 t)
    {
        target = t;
    }
    void Start()
    {
        origin = transform.position;
        bullet = GetComponent<Rigidbody2D>();
    }
    void Update()
    {
    }
    /// <summary>
    /// Position is set directly each step, overriding physics motion; the body only spins.
    /// </summary>
    void FixedUpdate()
    {
        if (bullet.angularVelocity < 100)
        {
            bullet.AddTorque(spinspeed * Time.deltaTime, ForceMode2D.Impulse);
        }
        MoveObject(lerper);

    }
    /// <summary>
    /// Travels from origin to target as lerper climbs 0.01 per physics step (100 steps, 2 seconds at
    /// the default 0.02 step). The sine adds a hump peaking 1.5 units above the line at the
    /// midpoint. Past 1 the path keeps going beyond the target.
    /// </summary>
    void MoveObject(float fFraction)
    {
        Vector2 dir = target - origin;
        Vector2 position = origin;
        position.x += dir.x * fFraction;
        position.y += dir.y * fFraction + Mathf.Sin(fFraction * Mathf.PI) * 1.5f;
        transform.position = position;

        lerper += 0.01f;
    }
    private void arc()
    {
        lerper += 0.01f;
    }
    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.collider.tag == "Player")
        {
            c.gameObject.GetComponent<Movement>().beenHit(4f);
            Destroy(gameObject);
            soundFXManager._soundFXManager.playSound(0);
        }
        else if (c.collider.tag == "GroundConnect")
        {
            Destroy(gameObject);
        }
    }
}
