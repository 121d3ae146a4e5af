/*
 * Plays the opponent car's destruction from one of two static flags that other code sets. Each
 * flag is handled once and then cleared. end stops the AI and animation, spawns an explosion and
 * applies a small blast. side does the same with a much larger blast from the player car's
 * position, turns gravity on and hides the car after one second.
 */
using UnityEngine;
using System.Collections;

public class Cardestroy : MonoBehaviour {

    public static bool end;
    public Rigidbody rg;
    public GameObject explosionparticle;
    public GameObject car;
    public float ctimer;
    public static bool side;
    public GameObject carbody;
    public Animator car_anim;
    public float radius = 5.0F;
    public float power = 10.0F;
    public GameObject pcar;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (end)
        {
            transform.GetComponent<CarAI>().enabled = false;
            car_anim.SetFloat("Speed", 0f);
            GameObject go = Instantiate(explosionparticle, transform.position, Quaternion.identity);
            go.transform.parent = car.transform;
            // Blast of power 10 with radius 5 and upward modifier 3, centred on the car itself.
            rg.AddExplosionForce(power, transform.position, radius, 3.0F);
            end = false;
        }
        if (side)
        {
            transform.GetComponent<CarAI>().enabled = false;
            car_anim.SetFloat("Speed", 0f);
            GameObject go = Instantiate(explosionparticle, transform.position, Quaternion.identity);
            go.transform.parent = car.transform;
            // The blast of 300000 is centred on pcar, so the car is thrown away from the player
            // car's position.
            rg.AddExplosionForce(300000, pcar.transform.position, radius, 4.0F);
            side = false;
            rg.useGravity = true;
            StartCoroutine(cardisable());
        }
        // Both flags are cleared above before this check, so velocity is zeroed on every frame.
        if(end == false || side == false)
        {
            rg.velocity = Vector3.zero;
        }
        
	}
    /// <summary>
    /// Waits one second of scaled time, then deactivates the car's object.
    /// </summary>
    IEnumerator cardisable()
    {
        yield return new WaitForSeconds(1f);
        transform.gameObject.SetActive(false);
    }
}
