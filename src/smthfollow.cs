using UnityEngine;

/// <summary>
/// Keeps the object distance units ahead of the target along the target's forward. It keeps its own
/// height, and x comes from its own current position clamped to 243–248 rather than from the
/// target.
/// </summary>
public class smthfollow : MonoBehaviour {

    public Transform target;
    public float distance;
    Vector3 temp;


    // Use this for initialization
    void Start ()    {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        temp = target.position + target.forward * distance;
        temp.x = Mathf.Clamp(transform.position.x, 243, 248);
        temp.y = transform.position.y;
        transform.position = temp;
	}
}
