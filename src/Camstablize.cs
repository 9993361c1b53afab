using UnityEngine;

public class Camstablize : MonoBehaviour
{
    Camera cam;
    Quaternion defaultRot;
	// Use this for initialization
	void Start ()
    {
        cam = this.gameObject.GetComponent<Camera>();
        defaultRot = cam.transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Reapplies the starting rotation every frame, so the camera keeps its initial orientation
        // even when its parent rotates.
        cam.transform.rotation = defaultRot;
	}
}
