/*
 * Spawns player shots from the Seed template at the gun end and keeps a count of live shots capped
 * at ammoLimit, which destroyAmmo lowers again. Fire picks an up-right or up-left diagonal by
 * facing and pushes the shot with a force scaled by power.
 */
using UnityEngine;

public class AmmoManager : MonoBehaviour
{
    public static AmmoManager _ammoManager;

    public GameObject Seed;
    public Transform gunend;
    /// <summary>
    /// Counts shots still alive; once it reaches ten, firing does nothing until destroyAmmo brings
    /// it back down.
    /// </summary>
    private int ammoCount = 0;
    private int ammoLimit = 10;

    private Vector2 shotAngle = new Vector2(1,1);
    private Vector2 reverseShoot = new Vector2(-1, 1);

    private Vector2 hiddenArea = new Vector2(0,-200);

    void Awake()
    {
        _ammoManager = this;
    }
    public void destroyAmmo(GameObject g)
    {
        Destroy(g);
        ammoCount--;
    }
    public void Fire(float power, bool facingRight)
    {
        if(ammoCount< ammoLimit)
        {
            GameObject ammo = Instantiate(Seed,Seed.transform.position, Seed.transform.rotation) as GameObject;
            ammoCount++;
            // A kinematic body ignores AddForce, so the copy is made dynamic before it is pushed.
            ammo.GetComponent<Rigidbody2D>().isKinematic = false;
            ammo.transform.position = gunend.transform.position;
            if (facingRight)
            {
                // With power 150 the force is (150, 150), a 45-degree upward push; the left case
                // gives (-150, 150).
                ammo.GetComponent<Rigidbody2D>().AddForce(shotAngle * power);
            }
            else if(!facingRight)
            {
                ammo.GetComponent<Rigidbody2D>().AddForce(reverseShoot * power);
            }
            
        }
    }
}
