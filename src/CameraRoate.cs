/*
 * Keeps the camera aimed at a target while orbiting it around the world up axis.
 */
using UnityEngine;

public class CameraRoate : MonoBehaviour
{
    public Transform target;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);
        // speed is in degrees per frame, not per second, so the orbit rate follows the frame rate.
        transform.RotateAround(target.transform.position,Vector3.up,speed);
    }
}
