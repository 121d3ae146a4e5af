/*
 * Fires an enemy weapon when fire() is called, on objects tagged "enemeygun" only. It spawns a
 * muzzle effect at pos and raycasts up to 5000 units along pos.forward. On hitting a "player"
 * collider it draws a tracer, spawns a hit effect parented to ecar, and lowers healthbar by an
 * amount chosen from the mode values saved by LevelViews and the CarAI boss level. At zero fill it
 * ends the run: it sets the shared finish flag, marks gamemanager.levelfail, stops RoadMOvment and
 * freezes the parent rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnemeyGun : MonoBehaviour
{
    public GameObject firepoint;
    public  Image healthbar;
    public GameObject hitparticle;
    public GameObject bullet;
    /// <summary>
    /// Static, so every instance and other classes see the same finish state.
    /// </summary>
    public static bool finish;
    public GameObject ecar;
    public Transform pos;
    public Transform enemeycar;
    private RaycastHit hit;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // Draws a one-unit debug ray along the aim direction, visible only in the editor.
       Debug.DrawRay(pos.transform.position, pos.transform.forward, Color.red);
    }
    public void fire()
    {
        if (transform.tag == "enemeygun")
        {
            Instantiate(firepoint, pos.transform.position, Quaternion.identity);
            if (Physics.Raycast(pos.transform.position, pos.transform.forward, out hit, 5000))
            {
                Debug.DrawLine(transform.position, hit.point, Color.red);

                if (hit.collider.tag == "player")
                {
                    GameObject go = Instantiate(bullet, pos.transform.position, Quaternion.identity);
                    // The tracer's line runs from the muzzle to the ray's hit point.
                    go.transform.GetComponent<LineRenderer>().SetPosition(0, pos.transform.position);
                    go.transform.GetComponent<LineRenderer>().SetPosition(1, hit.point);
                    go.transform.position = Vector3.zero;
                    GameObject go1 = Instantiate(hitparticle, hit.point, Quaternion.identity);
                    go1.transform.parent = ecar.transform;
                    // These checks are independent, so active modes stack. Boss level 5 costs 0.2
                    // per hit (5 hits), tournament 0.05 (20 hits), and street race 0.01 (100
                    // hits).
                    if (FindObjectOfType<CarAI>().levelboss==5)
                    {
                        healthbar.fillAmount -= 0.2f;
                    }
                    if (PlayerPrefs.GetInt("tournment")==2)
                    {
                        healthbar.fillAmount -= 0.05f;
                    }
                    if (PlayerPrefs.GetInt("streetrace")==1)
                    {
                        healthbar.fillAmount -= 0.01f;
                    }
                    // Image clamps fillAmount to 0–1, so repeated hits settle exactly at 0.
                    if (healthbar.fillAmount <= 0)
                    {
                        finish = true;
                        FindObjectOfType<gamemanager>().levelfail = true;
                        FindObjectOfType<RoadMOvment>().enabled = false;
                        // Requires this gun's parent to carry a Rigidbody.
                        transform.parent.GetComponent<Rigidbody>().isKinematic = true;
                    }
                }
            }
        }
    }
}
