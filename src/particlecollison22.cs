/*
 * Mirrors the left-side trigger: it sets damageplayer.rightcollison to true while a collider
 * tagged player is inside and false when it leaves.
 */
using UnityEngine;

public class particlecollison22 : MonoBehaviour {

	// Use this for initialization
	void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
   
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "player")
        {
            FindObjectOfType<damageplayer>().rightcollison = true;

        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "player")
        {
            FindObjectOfType<damageplayer>().rightcollison = false;
        }

    }
}
