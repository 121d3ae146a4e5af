using UnityEngine;


/// <summary>
/// Camera follow for a target. Every LateUpdate it eases its yaw toward the target's yaw and its
/// height toward the target's height plus height. It then places itself distance units behind the
/// target along that eased yaw and turns to face the target. Running in LateUpdate means it reads
/// the target's position after that frame's movement.
/// </summary>
public class smoothfollow : MonoBehaviour {
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;


    // Use this for initialization
    [AddComponentMenu("Camera-Control/Smooth Follow")]
    void Start () {
	
	}
    void LateUpdate()
    {

        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // The camera's goal height is relative to the target, so it tracks the target's vertical
        // movement as well as its direction.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // With yaw 0, distance 10 and the target at (0, 0, 50), the camera ends at (0,
        // currentHeight, 40).
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.rotation = Quaternion.Euler(30f, 0, 0);
        // Always look at the target

        transform.LookAt(target);
    }
}
