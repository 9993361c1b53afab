/*
 * Handles player input each frame. Horizontal keys push and flip the body, and vertical keys jump
 * when grounded or climb while on a ladder. Holding Fire1 charges shot power from 100 toward 200
 * in FixedUpdate, and releasing it fires through AmmoManager.Fire. Grounded state comes from
 * collisions with objects tagged GroundConnect. The class also owns hit points, reports them to
 * the HP bar and loads scene 0 when they run out. playWalker and playIdile are set back to true by
 * PlayerAnimation, so a walk or idle request is sent once rather than every frame.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Rigidbody2D))]

public class Movement : MonoBehaviour
{
    private bool facingRight = true;
    private Rigidbody2D body;
    public float maxVelocity;
    public float maxJump;
    bool grounded;
    public bool playWalker = true;
    public bool playIdile = true;

    private bool dodging = false;

    /// <summary>
    /// Charge level, from 100 up to about 200; PowerBar shows power minus 100 as its fill.
    /// </summary>
    private float power = 100;
    public float powerAmp = 10;
    private bool buildingPower = false;
    private bool generate = false;
    private bool nextToLadder;

    private float hp = 100;

    public void beenHit(float dmg)
    {
        hp -= dmg;
        HP.health.UpdateHealth(hp);
        // At 4 damage per enemy projectile, 25 hits take hp from 100 to 0 and load scene 0.
        if (hp <= 0)
        {
            DeathGameOver();
        }
    }
    private void DeathGameOver()
    {
        Application.LoadLevel(0);
    }
    public void ladderToggle()
    {
        if (nextToLadder)
        {
            nextToLadder = false;
            // Gravity is off while on a ladder so the body does not fall, and back at 1 after
            // leaving it.
            body.gravityScale = 1;
        }
        else if (!nextToLadder)
        {
            nextToLadder = true;
            body.gravityScale = 0;
        }
    }
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        hp = 100;
        HP.health.UpdateHealth(hp);
    }

    void Dodge()
    {
        dodging = true;
    }
    void OnCollisionStay2D(Collision2D c)
    {
        // OnCollisionStay2D fires on every physics step of contact; the grounded check makes the
        // landing sound and animation play once per landing.
        if (!grounded)
        {
            if (c.gameObject.tag == "GroundConnect")
            {
                grounded = true;
                soundFXManager._soundFXManager.WalkEnable();
                GetComponent<PlayerAnimation>().setPlayerAnimation("playerLand", true);
                soundFXManager._soundFXManager.playSound(3);
            }
        }
    }
    void OnCollisionExit2D(Collision2D c)
    {
        if(c.gameObject.tag == "GroundConnect")
        {
            grounded = false;
            soundFXManager._soundFXManager.WalkDisable();
        }
    }
    void FixedUpdate()
    {
        if (generate && power < 200)
        {
            // Charge rate is 10 × powerAmp per second; with powerAmp 10 that is 100 per second,
            // reaching 200 in about one second, possibly overshooting by one step's increment.
            power += (10 * Time.deltaTime * powerAmp);
            PowerBar._pb.UpdatePower(power);
        }
    }
    void Update()
    {
        //Controls
        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");
        float fire = Input.GetAxisRaw("Fire1");
        float fire2 = Input.GetAxisRaw("Fire2");

        bool jump = false;

        //Fire Button
        if (fire == 1 && !buildingPower && !nextToLadder)
        {
            // A press starts a charge and the else branch fires on release. Being next to a ladder
            // blocks starting a charge but not releasing one already underway.
            buildingPower = true;
            power = 100;
            PowerBar._pb.UpdatePower(power);
            generate = true;
            soundFXManager._soundFXManager.playSound(5);
        }
        else if (fire == 0 && buildingPower)
        {
            buildingPower = false;
            generate = false;
            AmmoManager._ammoManager.Fire(power, facingRight);
            GetComponent<PlayerAnimation>().setPlayerAnimation("playerShoot", true);
            
            power = 100;
            PowerBar._pb.UpdatePower(power);
            soundFXManager._soundFXManager.playSound(6);
        }

        //Walking & rotation
        if (horizontal == 1)
        {
            if(playWalker == true)
            {
                playWalker = false;
                GetComponent<PlayerAnimation>().setPlayerAnimation("playerWalk");
                soundFXManager._soundFXManager.playSound(2);
            }
            if (!facingRight)
            {
                facingRight = true;
                AllMove._allMove.FlipMe(gameObject);
            }

            // An impulse is added only while speed is under maxVelocity, so speed can exceed it by
            // up to one impulse's change in velocity.
            if (body.velocity.x < maxVelocity)
            {
                body.AddForce(Vector2.right * maxVelocity , ForceMode2D.Impulse);
            }
        }
        else if (horizontal == -1)
        {
            if(playWalker == true)
            {
                playWalker = false;
                GetComponent<PlayerAnimation>().setPlayerAnimation("playerWalk");
                soundFXManager._soundFXManager.playSound(2);
            }
            if (facingRight)
            {
                facingRight = false;
                AllMove._allMove.FlipMe(gameObject);
            }

            if (body.velocity.x > -maxVelocity)
            {
                body.AddForce(-Vector2.right * maxVelocity, ForceMode2D.Impulse);
            }
        }
        else
        {
            // Reached when horizontal is anything but exactly 1 or -1, including 0; zeroing x
            // velocity stops the player at once instead of sliding.
            Vector2 vel = body.velocity;
            vel.x = 0;
            body.velocity = vel;
        }

        ///Jump / dodge
        if (vertical == 1)
        {
            if (!nextToLadder)
            {
                // The jump impulse applies only while grounded, which OnCollisionExit2D clears on
                // leaving the ground.
                if (grounded)
                {
                    GetComponent<PlayerAnimation>().setPlayerAnimation("playerJump", false);
                    body.AddForce(Vector2.up * maxJump, ForceMode2D.Impulse);
                    soundFXManager._soundFXManager.playSound(1);
                }
            }
            else if (nextToLadder)
            {
                if (body.velocity.y < maxVelocity)
                {
                    body.AddForce(Vector2.up * maxVelocity, ForceMode2D.Impulse);
                }
            }
        }
        else if (vertical == -1)
        {
            if (!nextToLadder)
            {
                if (!dodging)
                {
                    Dodge();
                }
            }
            else if (nextToLadder)
            {
                if (body.velocity.y > -maxVelocity)
                {
                    body.AddForce(-Vector2.up * maxVelocity, ForceMode2D.Impulse);
                }
            }
        }
        //Animation controls
        else if(vertical == 0&&nextToLadder)
        {
            // Only reached when vertical is 0; on a ladder, zeroing y velocity makes the player
            // hold still.
            Vector2 vel = body.velocity;
            vel.y = 0;
            body.velocity = vel;
        }
        else if (grounded&&playIdile&&playWalker)
        {
            // Idle is requested once; PlayerAnimation sets playIdile true again when another
            // animation runs or the idle clip ends.
            playIdile = false;
            GetComponent<PlayerAnimation>().setPlayerAnimation("playerIdol", true);
        }
    }
}
