/*
 * Holds the player vehicle's health and runs its death. Bullets and rockets call hiting, which
 * lowers the health and the health bar. The hit that takes health to zero or below disables
 * control, weapons, rocket and health spawning and road movement. It then throws the vehicle with
 * destroyplayer, tells Gamemanager the level failed and removes the object after 3 seconds.
 * Touching an enemy starts a one-second timer that sets RoadMOvment.maxspeed to 80.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

	public class damageplayer : MonoBehaviour {


	public float health =100f;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
		rg= GetComponent<Rigidbody> ();

	}
	public bool enemeyfire;
	private float nextFire;
	public float fireRate = 0.3f;

    // Update is called once per frame
    public bool takar;public float timer;
    void Update()
    {
        // Spawns a spark at the matching side point on every frame while the flag is set.
        if (rightcollison)
        {
            GameObject cl = Instantiate(sparkparticle, particlepoint[0].transform.position, Quaternion.identity);
            cl.transform.position = new Vector3(cl.transform.position.x, cl.transform.position.y, cl.transform.position.z);

        }
        if (leftcollision)
        {
            GameObject cl = Instantiate(sparkparticle, particlepoint[1].transform.position, Quaternion.identity);
            cl.transform.position = new Vector3(cl.transform.position.x, cl.transform.position.y, cl.transform.position.z);

        }
        // One second after an enemy collision, the road's max speed is set to 80 and the flag is
        // cleared.
        if (takar)
        {
            timer += Time.deltaTime;
            if (timer > 1)
            {
                FindObjectOfType<RoadMOvment>().maxspeed = 80;
                timer = 0;
                takar = false;
            }
        }
    }
    public Image healthbar;
    public GameObject vehicle;
    public void hiting(float damgrte)
    {
        health -= damgrte;
        // Dividing by 100 maps 100 health to a full bar.
        healthbar.fillAmount -= damgrte / 100f;

        // True only for the hit that crosses zero: health 10 and damage 25 give -15, and -15 + 25
        // > 0; a later hit of 25 gives -40, and -40 + 25 is not > 0, so the teardown runs once.
        if (health <= 0 && health + damgrte > 0)
        {
            if (FindObjectOfType<heli>())
                FindObjectOfType<heli>().enabled = false;
            bgmusic.gameObject.SetActive(false);
            transform.GetComponent<CARCONTROLL>().enabled = false;
            transform.GetComponent<rocketfire>().enabled = false;
            FindObjectOfType<Gun>().enabled = false;

            destroyplayer();
            GameObject[] res = GameObject.FindGameObjectsWithTag("enemey");
            foreach (GameObject o in res) Destroy(o);
            if (FindObjectOfType<smthfollow>())
                FindObjectOfType<smthfollow>().enabled = false;
            FindObjectOfType<RoadMOvment>().enabled = false;
            FindObjectOfType<Rocketgenrate>().enabled = false;
            // Two explosions are spawned and parented so they follow the falling vehicle.
            for (int i = 0; i < 2; i++)
            {
                Debug.Log(i);
                GameObject explode = Instantiate(explosion, transform.position, transform.rotation);
                explode.transform.parent = this.transform;
            }
            FindObjectOfType<Gamemanager>().levelfailed();
            Destroy(this.gameObject, 3f);

            StartCoroutine(waitads());
        }
    }
    IEnumerator waitads()
    {
        yield return new WaitForSeconds(2);
    }
    public GameObject sparkparticle;
    public GameObject[] particlepoint;
    public bool rightcollison, leftcollision;
    private void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "enemey")
        {
            takar = true;
        }


    }
    private void OnCollisionExit(Collision col)
    {

    }
    public Vector3 torque;
    public Rigidbody rg;
    public AudioSource bgmusic;





    public void destroyplayer()
    {

        rg.constraints = RigidbodyConstraints.None;
        // Integer Random.Range excludes its upper bound, so each torque axis falls in -1000..1999.
        torque.x = UnityEngine.Random.Range(-1000, 2000);
        torque.y = UnityEngine.Random.Range(-1000, 2000);
        torque.z = UnityEngine.Random.Range(-1000, 2000);
        rg.AddTorque(torque, ForceMode.Impulse);
        // Upward speed is 6..11, plus a sideways speed of (-2..1) times 8..15.
        rg.velocity = Vector3.up * UnityEngine.Random.Range(6, 12) + Vector3.right * UnityEngine.Random.Range(-2, 2) * UnityEngine.Random.Range(8, 16);
    }

	}
