/*
 * Free-fly camera with screenshot and pause keys. Start seeds the persistent picture number. C
 * saves a numbered screenshot and bumps the number. P toggles time between frozen and running and
 * turns this camera on or off. Mouse deltas build yaw and pitch, and axis keys move the camera,
 * with Shift and Ctrl scaling speed and Q/E moving it up and down. Movement is per frame and not
 * scaled by deltaTime, so the camera still flies while timeScale is 0.
 */
using UnityEngine;
public class screenshotcam : MonoBehaviour
{
    // Start is called before the first frame update
    private float rotationX = 0.0f;
    private float rotationY = 0.0f;
    public float cameraSensitivity = 90;
    public float climbSpeed = 4;
    public float normalMoveSpeed = 10;
    public float slowMoveFactor = 0.25f;
    public float fastMoveFactor = 3;
    /// <summary>
    /// Static, shared across instances.
    /// </summary>
    public static int counter=0;
    void Start()
    {
        if (!PlayerPrefs.HasKey("picnumber"))
        {
            PlayerPrefs.SetInt("picnumber", 1);
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            Debug.Log("inside");
            // The file name is the current picture number plus ".png". superSize 1 captures at
            // screen resolution.
            Application.CaptureScreenshot(@"C:\Users\player\Desktop\ScreenShoots\" + PlayerPrefs.GetInt("picnumber") + ".png", 1);
            // Incremented after each capture and stored in PlayerPrefs, so numbering carries
            // across sessions.
            PlayerPrefs.SetInt("picnumber", PlayerPrefs.GetInt("picnumber")+1);
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Toggles between frozen (0) and normal (1). Any other timeScale value becomes 0.
            Time.timeScale = Time.timeScale == 0 ? 1 : 0;
            GetComponent<Camera>().enabled = !GetComponent<Camera>().enabled;
            // Depth 1000 draws this camera over others while on; -1000 pushes it below them.
            GetComponent<Camera>().depth = GetComponent<Camera>().enabled ? 1000 : -1000; // High priority cam renders last
        }
        // ---------- CAMERA HEADING AND ORIENTAION ----------
        rotationX += Input.GetAxisRaw("Mouse X") * cameraSensitivity * 0.1f;
        // The 0.1 factor means sensitivity 90 gives 9 degrees per unit of raw mouse delta.
        rotationY += Input.GetAxisRaw("Mouse Y") * cameraSensitivity * 0.1f;
        // Clamping pitch to ±90 stops the view from flipping over the top.
        rotationY = Mathf.Clamp(rotationY, -90, 90);
        transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
        // Yaw is rebuilt from the accumulated angle each frame, then pitch is applied in that
        // yawed frame, so no roll builds up.
        transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);

        // ---------- CAMERA MOVEMENT ----------
        // Forwards/Backwards + L/R Shift
        // if we are holding down shift key
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            // increase the speed by *3   
            transform.position += transform.forward * (normalMoveSpeed * fastMoveFactor) * Input.GetAxisRaw("Vertical") * 0.1f;
            transform.position += transform.right * (normalMoveSpeed * fastMoveFactor) * Input.GetAxisRaw("Horizontal") * 0.1f;
        }
        // if we are holding down the slow cam key
        else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
        {
            // decrease the speed to your 25%
            transform.position += transform.forward * (normalMoveSpeed * slowMoveFactor) * Input.GetAxisRaw("Vertical") * 0.1f;
            transform.position += transform.right * (normalMoveSpeed * slowMoveFactor) * Input.GetAxisRaw("Horizontal") * 0.1f;
        }
        else  // Normal cam speed
        {
            // Full axis input moves 10 × 0.1 = 1 unit per frame, about 60 units/s at 60 fps. The
            // fast and slow modes give 3 and 0.25 units per frame.
            transform.position += transform.forward * normalMoveSpeed * Input.GetAxisRaw("Vertical") * 0.1f;
            transform.position += transform.right * normalMoveSpeed * Input.GetAxisRaw("Horizontal") * 0.1f;
        }
        // up and down buttons
        if (Input.GetKey(KeyCode.Q)) { transform.position += transform.up * climbSpeed * 0.1f; }
        // Q and E move along the camera's own up axis, not world up.
        if (Input.GetKey(KeyCode.E)) { transform.position -= transform.up * climbSpeed * 0.1f; }
    }
}
