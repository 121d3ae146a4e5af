/*
 * Respawns the opponent car behind the player and brings it back into play. A static genrate flag
 * starts it: the player's body is frozen and the main panel is hidden. The opponent is placed 40
 * units behind with its AI off, then eased forward along z. When it is within one unit, its AI
 * state is reset. Half a second later the player's physics, controller and the opponent's AI are
 * turned back on.
 */
using UnityEngine;
using System.Collections;

public class Regenratecar : MonoBehaviour {

    public GameObject recar;
    public static bool genrate;
    public Vector3 temp;
    public GameObject mainpal;
    RaycastHit hit;
    public float distance;
    public bool agymove;
    public bool slowmove;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The static flag is cleared at once, so one request runs once.
        if (genrate)
        {
            mainpal.gameObject.SetActive(false);
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            recar.gameObject.SetActive(true);
            slowmove = true;
            transform.GetComponent<Rigidbody>().isKinematic = true;
            genrate = false;
            resetcar();
            StartCoroutine(genratewaite());
        }
        if (agymove==true)
        {
            // Lerp with dt closes a dt fraction of the z gap each frame; a 40-unit gap at dt 0.02
            // closes 0.8 units on the first frame.
            recar.transform.position = new Vector3(recar.transform.position.x, recar.transform.position.y, Mathf.Lerp(recar.transform.position.z, transform.position.z, Time.deltaTime));
            
            distance = transform.position.z - recar.transform.position.z;
            // At 1 or less the approach stops, and agymove turning false keeps the wait coroutine
            // from starting again.
            if (distance <= 1)
            {
                slowmove = false;
                agymove = false;
                recar.transform.GetComponent<CarAI>().resetvalues();
                
                StartCoroutine(waitforchal());
                
                
            }
        }
    }
    /// <summary>
    /// Waits a zero-second delay before pointing RoadMOvment.ECar at the respawned car.
    /// </summary>
    IEnumerator genratewaite()
    {
        yield return new WaitForSeconds(0);
        

        FindObjectOfType<RoadMOvment>().ECar = recar.gameObject;
    }
    /// <summary>
    /// The main panel comes back at once; the player's physics and control and the opponent's AI
    /// return after 0.5 s.
    /// </summary>
    IEnumerator waitforchal()
    {
        mainpal.gameObject.SetActive(true);
       
        
        
        yield return new WaitForSeconds(.5f);
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<CARCONTROLL>().enabled = true;
        recar.transform.GetComponent<CarAI>().enabled = true;
    }
    /// <summary>
    /// Places the opponent 40 units behind at height 5, shifted 4 units sideways. For example, the
    /// player at x 246 puts it at 242, and the player at x 240 puts it at 244.
    /// </summary>
    public void resetcar()
    {
        recar.transform.position = new Vector3(transform.position.x, 5, transform.position.z - 40);
        if (transform.position.x >= 244)
        {
            recar.transform.position = new Vector3(recar.transform.position.x - 4, recar.transform.position.y, recar.transform.position.z);
        }
        if (transform.position.x < 244)
        {
            recar.transform.position = new Vector3(recar.transform.position.x + 4, recar.transform.position.y, recar.transform.position.z);
        }
        recar.transform.GetComponent<CarAI>().enabled = false;
        agymove = true;
    }
}
