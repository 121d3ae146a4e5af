/*
 * Turns the object about its up axis at a fixed 10 degrees per second in the negative direction.
 */
using UnityEngine;

public class cylindermove : MonoBehaviour {
    public float rotationspeed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up * Time.deltaTime * -10);	
	}
}
