/*
 * Plays the enemy's sprite sequences frame by frame at fps frames per second, choosing the
 * sequence by the current animation name. Idle loops, while attack and death hold their last
 * frame, and the attack hands back to idle after its final frame. A vulnerability flag is true
 * only while one specific attack frame is shown, and other scripts read it through
 * getEnemyVulnerable.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour
{
    /// <summary>
    /// i is the frame index into the current sprite array; it is reset to 0 whenever an animation
    /// is set.
    /// </summary>
    private int j, i;
    private SpriteRenderer sr;
    public Sprite[] enemyIdol;
    public Sprite[] enemyAttack;
    public Sprite[] enemyDeath;
    public int fps;
    private float fpsDivisor;
    private float timer;
    private string animationName;
    private bool enemyVulnerable = false;


    private float timeSnap;
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
        setEnemyAnimation("enemyIdol");
        timeSnap = Time.time;
    }

    void FixedUpdate()
    {
        // Recomputed every step, so an fps change in the inspector applies at once; an fps of 0
        // gives an infinite divisor, and frames stop advancing.
        setFps(fps);
        timer = Time.time - timeSnap;
        // With fps 12 the divisor is about 0.083 s, so a frame advances on the first physics step
        // at least that long after the previous frame change.
        if (timer >= fpsDivisor)
        {
            switch (animationName)
            {
                case "enemyIdol":
                    {
                        imageChange(enemyIdol, true);
                            enemyVulnerable = false;
                    }
                    break;
                case "enemyAttack":
                    {
                        imageChange(enemyAttack, false);
                        // Checked after imageChange, on the sprite now shown; the enemy is
                        // hittable only while that is the named yawn sprite.
                        setEnemyVulnerable();
                        returnToIdol();
                    }
                    break;
                case "enemyDeath":
                    {
                        imageChange(enemyDeath, false);
                        enemyVulnerable = false;
                    }
                    break;
                default:
                    break;
            }
            timeSnap = Time.time;
        }
    }
    private void imageChange(Sprite[] enemyAnimation, bool loopable)
    {
        sr.sprite = enemyAnimation[i];
        i++;
        // Looping arrays wrap to 0, while non-looping ones step back so the last frame repeats;
        // for example, a 4-frame array stays at index 3.
        if (i > enemyAnimation.Length - 1 && loopable != false)
        {
            i = 0;
        }
        else if (i > enemyAnimation.Length - 1 && !loopable)
        {
            i--;
        }
    }

    public void setFps(int fps)
    {
        fpsDivisor = (1f / fps);
    }

    public void setEnemyAnimation(string animationName)
    {
        // Restarts at frame 0 even when the same name is set again.
        i = 0;
        this.animationName = animationName; 
    }
    
    private void setEnemyVulnerable()
    {
        if(sr.sprite.name == "Enemie01_Yawn_7")
        {
            enemyVulnerable = true;
        }
        else
        {
            enemyVulnerable = false;
        }
    }
    
    /// <summary>
    /// Checks the sprite now shown, so idle resumes once the final attack frame has been shown.
    /// </summary>
    private void returnToIdol()
    {
        if(sr.sprite == enemyAttack[enemyAttack.Length - 1])
        {
            setEnemyAnimation("enemyIdol");
        }
    }
    public bool getEnemyVulnerable()
    {
        return enemyVulnerable;
    }
}
