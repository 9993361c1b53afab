/*
 * Steps the player's sprite arrays at a frame rate set per animation, choosing the array by the
 * current animation name whenever enough time has passed. Every clip holds on its last frame
 * rather than looping. It writes back to Movement, setting playWalker and playIdile true whenever
 * walk or idle is not the current clip, or when that clip has finished, so Movement can request it
 * again. The interruptible flag lets the overload with a bool lock a clip against the one-argument
 * overload.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    private int j, i;
    private SpriteRenderer sr;
    public Sprite[] playerIdol;
    public Sprite[] playerWalk;
    public Sprite[] playerShoot;
    public Sprite[] playerJump;
    public Sprite[] playerLand;
    public Sprite[] playerDeath;
    public int fps;
    private float fpsDivisor;
    private float timer;
    private string animationName;

    private float timeSnap;
    private bool interruptible = true;
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
        // The int overload switches only if interruptible, which is still true at this point.
        setPlayerAnimation("playerIdol", 0);
        // fpsDivisor must be set before the first FixedUpdate; each case then sets its own rate,
        // for example 24 gives about 0.042 s per frame.
        setFps(fps);
        timeSnap = Time.time;
    }

    void FixedUpdate()
    {
        timer = Time.time - timeSnap;
        if (timer >= fpsDivisor)
        {

            // Runs on every frame tick, so while a shoot or jump clip plays, both flags are
            // already true.
            if(animationName != "playerWalk")
            {
                GetComponent<Movement>().playWalker = true;
            }
            if(animationName != "playerIdol")
            {
                GetComponent<Movement>().playIdile = true;
            }

            switch (animationName)
            {
                case "playerIdol":
                    {
                        setFps(24);
                        imageChange(playerIdol, false);

                    }
                    break;
                case "playerWalk":
                    {
                        setFps(24);

                        imageChange(playerWalk, false);

                    }
                    break;
                case "playerShoot":
                    {
                        setFps(10);
                        imageChange(playerShoot, false);

                    }
                    break;
                case "playerJump":
                    {
                        setFps(35);
                        imageChange(playerJump, false);

                    }
                    break;
                case "playerLand":
                    {
                        setFps(35);
                        imageChange(playerLand, false);

                    }
                    break;
                case "playerDeath":
                    {
                        setFps(24);
                        imageChange(playerDeath, false);
                    }
                    break;

                default:
                    break;
            }
            timeSnap = Time.time;
        }
    }
    private void imageChange(Sprite[] playerAnimation, bool loopable)
    {
        sr.sprite = playerAnimation[i];
        i++;
        // Every caller passes loopable false, so once past the end the index steps back and the
        // last frame repeats; for example, a 6-frame jump keeps showing index 5.
        if (i > playerAnimation.Length - 1)
        {
            if (loopable)
            {
                i = 0;
                interruptible = true;
            }
        }
        if((i > playerAnimation.Length - 1) && !loopable)
        {
                i--;
            if(animationName == "playerWalk")
            {
                GetComponent<Movement>().playWalker = true;
            }
            if(animationName =="playerIdol")
            {
                GetComponent<Movement>().playIdile = true;
            }
            
        }
    }

    public void setFps(int fps)
    {
        fpsDivisor = (1f / fps);
    }

    /// <summary>
    /// Ignored while interruptible is false, so a locked animation such as the jump cannot be cut off
    /// by walking.
    /// </summary>
    public void setPlayerAnimation(string animationName)
    {
        if (interruptible)
        {
            this.animationName = animationName;
            i = 0;
        }
    }
    public void setPlayerAnimation(string animationName, bool ignore)
    {
        // interruptible is forced true first, so this overload always switches. ignore then
        // becomes the new interruptible value: playerJump with false blocks walk requests until
        // playerLand with true arrives.
        interruptible = true;
        if (interruptible)
        {
            this.animationName = animationName;
            interruptible = ignore;
            i = 0;
        }
    }
    void setPlayerAnimation(string animationName, int notneeded)
    {
        if (interruptible)
        {
            this.animationName = animationName;
            interruptible = true;
            i = 0;
        }
    }

}
