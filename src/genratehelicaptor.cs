/*
 * Schedules the helicopter boss. A timer counts up. Between 50 and 60 s the boss icon slides
 * toward x 450 and the fill bar rises, and from 57 s a warning shows. At 60 s it spawns the
 * helicopter, hands it pointsarray, increments rocketcount and resets the timer. While the spawned
 * helicopter is active, the icon slides out and the timer stays pinned, so the next countdown
 * waits until it is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class genratehelicaptor : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject helicaptor;
    public float timer;
    public Transform point;
    public GameObject genratepoint;
    public GameObject go;
    public float diff;
    public Image bossheli;
    public Image fillbarboss;
    public Text warningtext;
    public Transform[] pointsarray;
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer>=50&&timer<60)
        {
            bossheli.rectTransform.localPosition = new Vector3(Mathf.Lerp(bossheli.transform.localPosition.x, 450, Time.deltaTime * 2),
                bossheli.transform.localPosition.y, bossheli.transform.localPosition.z);
            // Maps 50–60 s to 0–1. For example, timer 55 gives 0.5.
            fillbarboss.fillAmount = (timer-50) / 10;
        }
        if(timer>=57)
        {
            warningtext.gameObject.SetActive(true);
        }
       if(timer>=60)
        {
            warningtext.gameObject.SetActive(false);
            fillbarboss.fillAmount = 0;
            FindObjectOfType<Gamemanager>().rocketcount++;
            go = Instantiate(helicaptor, genratepoint.transform.position, Quaternion.identity);
            go.GetComponent<heli>().points = pointsarray;
            // Reset to -2, so the next spawn comes 62 s later.
            timer = -2;
        }
        // A destroyed Unity object tests as false, so the countdown resumes once the helicopter is
        // destroyed.
        if (go && go.activeInHierarchy)
        {
            bossheli.rectTransform.localPosition = new Vector3(Mathf.Lerp(bossheli.transform.localPosition.x, 820, Time.deltaTime * 2),
               bossheli.transform.localPosition.y, bossheli.transform.localPosition.z);
            timer = -2;
        }
        if (go!=null)
        {
            // Pulls the helicopter toward point, about 1.7% of the gap per frame at 60 fps, on top
            // of heli's own waypoint movement.
            go.transform.position = new Vector3(Mathf.Lerp(go.transform.position.x, point.transform.position.x, Time.deltaTime), Mathf.Lerp(go.transform.position.y, point.transform.position.y, Time.deltaTime),
             Mathf.Lerp(go.transform.position.z, point.transform.position.z, Time.deltaTime));
            diff = Mathf.Abs(go.transform.position.z - point.transform.position.z);
            // Only the z gap is checked. Within half a unit, the static heli.move flag is raised.
            if (diff<0.5)
            {
                heli.move = true;
            }
        }
    }

}
