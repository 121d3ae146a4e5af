/*
 * Drives the player's car. On start it shows only the car saved under "selectcar", finds that
 * car's weapon mounts, and shows only the gun saved under "selectgun". Each frame it eases both
 * mounts' local x toward 0. Once the first mount is near 0, it sets RoadMOvment's maxspeed to 80 a
 * single time and turns device tilt into sideways velocity, with x clamped to 230–250. A trigger
 * tagged "previous" activates a random road patch at the end of the current one, and a "center"
 * trigger re-arms that.
 */
using UnityEngine;
using UnityEngine.UI;

public class CARCONTROLL : MonoBehaviour
{
    public AnimationCurve anim_curve;
    public float cruvetimer;
    public Rigidbody rg;
    public Animator car_anim;
    public float tiltspeed;
    /// <summary>
    /// Last accelerometer x reading. It keeps its last value until the first mount has slid in.
    /// </summary>
    public float tiltval;
    public Text tilttext;
    public Text tiltvaltext;
    public GameObject[] cars;
    public GameObject[] guns;
    public GameObject[] Gunpoints;
    /// <summary>
    /// Makes the maxspeed change in Update happen only once.
    /// </summary>
    public bool stop;
    public bool aftercol;
    public Animator anim;
    /// <summary>
    /// Indexed by Random.Range(0, 5), so it needs at least five entries. The name of a "previous"
    /// trigger's parent parses to one of these indices.
    /// </summary>
    public Transform[] roadpatches;
    /// <summary>
    /// Blocks a second patch spawn until a "center" trigger here or nextgenratepath clears it.
    /// </summary>
    public bool inside;
    public bool outside;
    public GameObject vehiclesmoke;
    public GameObject[] particlepoint;
    public Text patchestext;
    // Start is called before the first frame update
    void Start()
    {
        
        rg = GetComponent<Rigidbody>();
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first car and gun are the
        // defaults.
        int selectedcar = PlayerPrefs.GetInt("selectcar");
        int selectedgun = PlayerPrefs.GetInt("selectgun");

        for (int i = 0; i < cars.Length; i++)
        {
            if (i == selectedcar)
            {
               
                cars[selectedcar].gameObject.SetActive(true);
            }
            else
            {
                cars[i].transform.gameObject.SetActive(false);
            }
        }
        // Each gun is the first child of one of three slots under the car's
        // child(0)/child(0)/child(0). The guns array must already hold at least three elements.
        for (int j = 0; j < 3; j++)
        {
             guns[j] = cars[selectedcar].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(j).transform.GetChild(0).gameObject;
        }

        for (int i = 0;i<2;i++)
        {
            // The two mounts are the first two children under the car's child(0)/child(0). Each
            // mount holds three gun variants as children.
            Gunpoints[i] = cars[selectedcar].transform.GetChild(0).transform.GetChild(0).transform.GetChild(i).transform.gameObject;
        }
        for (int j = 0; j<3; j++)
        {
            if (j== selectedgun)
            {
                Gunpoints[0].transform.GetChild(selectedgun).gameObject.SetActive(true);
                Gunpoints[1].transform.GetChild(selectedgun).gameObject.SetActive(true);
            }
            else
            {
                Gunpoints[0].transform.GetChild(j).gameObject.SetActive(false);
                Gunpoints[1].transform.GetChild(j).gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {
        // Mounts start offset in negative x. Reaching -0.1 counts as arrived, because the Lerp
        // below only approaches 0 and never lands on it.
        if (Gunpoints[0].transform.localPosition.x >= -0.1f && !stop)
       
        {
            FindObjectOfType<RoadMOvment>().maxspeed = 80;
            stop = true;
        }
        // With t = deltaTime*2, at 60 fps each frame closes about 3.3% of the remaining gap, so
        // movement slows as the mount nears 0.
        Gunpoints[0].transform.localPosition = new Vector3(
               Mathf.Lerp(Gunpoints[0].transform.localPosition.x,0, Time.deltaTime*2),
               Gunpoints[0].transform.localPosition.y,Gunpoints[0].transform.localPosition.z);

        Gunpoints[1].transform.localPosition = new Vector3(
                Mathf.Lerp(Gunpoints[1].transform.localPosition.x, 0, Time.deltaTime * 2),
                Gunpoints[1].transform.localPosition.y, Gunpoints[1].transform.localPosition.z);

        if (Gunpoints[0].transform.localPosition.x >= -0.1f)
        {
            tiltval = Input.acceleration.x;
        }
        // Overwrites the physics velocity every frame. For example, tiltval 0.5 and tiltspeed 20
        // give 10 units/s to the right.
        rg.velocity = Vector3.right * (tiltval * tiltspeed);
        // Hard-clamps the position after the velocity is set, keeping the car between x 230 and
        // 250.
        transform.position = new Vector3((Mathf.Clamp(transform.position.x, 230f, 250f)), transform.position.y, transform.position.z);

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag=="previous"&&!inside)
        {
            inside = true;
            // The parent's name must be an integer string; int.Parse throws otherwise.
            int pre = int.Parse(other.transform.parent.transform.name);

            // The integer Random.Range excludes its max, so this picks 0–4 and rerolls until it
            // differs from the current patch. If pre lies outside 0–4, no reroll is needed.
            int randompath = Random.Range(0, 5);
            if (randompath==pre)
            {
                randompath = Random.Range(0, 5);
                while (randompath== pre)
                {
                    randompath = Random.Range(0, 5);
                }
            }
            roadpatches[randompath].gameObject.SetActive(true);
            // The new patch is placed at the first child of the current patch's parent, which acts
            // as its join point.
            GameObject path = other.transform.parent.GetChild(0).transform.gameObject; 
            roadpatches[randompath].transform.position = path.transform.position;
        }
        if (other.transform.tag=="center")
        {
            inside = false;
        }
    }
}
