/*
 * Fires rockets on a cooldown while the play panel's rocket button is active and rockets remain in
 * Gamemanager's count. Each shot uses up one rocket. If an object tagged heli exists, the rocket
 * homes on its first child: Update turns it to face the target and moves it at 20 units per
 * second. Otherwise it flies straight with a fixed velocity.
 */
using UnityEngine;

public class rocketfire : MonoBehaviour {

    public float fireRate = 1f;
    public GameObject go;
    public GameObject genraterocket;
    public Transform rocketpos;
    public Transform hitpos;
    public GameObject helicaptore;
    RaycastHit hit;
    public GameObject target;
    public float nextFire;
    public bool fire;

    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The cooldown counts down every frame, so after a long idle the next shot fires at once.
        nextFire -= Time.deltaTime;
        if (nextFire < 0 && FindObjectOfType<playpanel>().rocketfire == true && FindObjectOfType<Gamemanager>().rocket > 0)
        {
            FindObjectOfType<Gamemanager>().rocket -= 1;
            firerocket();
            nextFire = fireRate;
        }
       
        // Only the rocket held in go is steered, so a newer homing rocket replaces the older one
        // here.
        if (fire == true && go && target)
        {
           
            go.transform.LookAt(target.transform);
            go.transform.position = Vector3.MoveTowards(go.transform.position, target.transform.position, Time.deltaTime*20);
        }
	}
    public void firerocket()
    {
        
        if (GameObject.FindWithTag("heli")) {
            go = Instantiate(genraterocket, rocketpos.transform.position, Quaternion.identity);
            target = GameObject.FindWithTag("heli").transform.GetChild(0).transform.gameObject;
           
            go.transform.LookAt(target.transform);
            fire = true; 
        }
        else
        {
            GameObject gi = Instantiate(genraterocket, rocketpos.transform.position, Quaternion.identity);
            // The rocket spawns with identity rotation, so its forward is world +z and it flies
            // along z at 30 units per second.
            gi.transform.GetComponent<Rigidbody>().velocity = gi.transform.forward * 30;
        }
    }
}
