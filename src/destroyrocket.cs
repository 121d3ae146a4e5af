/*
 * Ends a rocket's life. It is removed within 10 seconds, and on a collision it reacts to the other
 * object's tag. Ground hits spawn the explosion prefab, player hits also pass rocketdamage to
 * damageplayer, and heli hits also pass it to a heli in the scene.
 */
using UnityEngine;

public class destroyrocket : MonoBehaviour {
    public GameObject explosion;
    public int rocketdamage;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // This runs every frame, but the earliest scheduled destroy, about 10 seconds after the
        // first frame, is the one that removes the rocket.
        Destroy(gameObject, 10f);	
	}

    void OnCollisionEnter(Collision collision)
    {

        if (collision.transform.tag == "enemey")
        {
            Destroy(transform.gameObject);
        }

        if (collision.transform.tag == "player")
        {

            Destroy(transform.gameObject);
            Instantiate(explosion, collision.transform.position, Quaternion.identity);
            // The player-tagged object needs a damageplayer component, otherwise GetComponent
            // returns null here.
            collision.transform.GetComponent<damageplayer>().hiting(rocketdamage);
        }

        if (collision.transform.tag == "ground")
        {
            Instantiate(explosion, collision.contacts[0].point, Quaternion.identity);
            Destroy(transform.gameObject);

        }

        if (collision.transform.tag == "heli")
        {
            Instantiate(explosion, collision.contacts[0].point, Quaternion.identity);
            // The damage goes to whichever heli FindObjectOfType returns, not necessarily the
            // object that was hit.
            FindObjectOfType<heli>().hitrocket(rocketdamage);
            Destroy(transform.gameObject);
        }
    }
}
