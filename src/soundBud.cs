using UnityEngine;

public class soundBud : MonoBehaviour
{
    public static GameObject alive;
	// Use this for initialization
	void Awake ()
    {
        if(alive == null)
        {
            alive = gameObject;
            DontDestroyOnLoad(gameObject);
        }
        else if (alive != null)
        {
            Destroy(gameObject);
        }
	}

	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
