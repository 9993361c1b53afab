using UnityEngine;

public class Zone : MonoBehaviour
{
    /// <summary>
    /// Anything else touching this zone is destroyed; the player instead restarts the game by
    /// reloading scene 0.
    /// </summary>
    void OnCollisionEnter2D(Collision2D c)
    {
        if(c.gameObject.tag == "Player")
        {
            Application.LoadLevel(0);
        }
        else
        {
            Destroy(c.gameObject);
        }
    }
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
