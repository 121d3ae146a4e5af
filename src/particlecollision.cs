/*
 * Sets damageplayer.leftcollision to true while a collider tagged player is inside this trigger
 * and back to false when it leaves. The damageplayer component is found with FindObjectOfType on
 * each event.
 */
using UnityEngine;

public class particlecollision : MonoBehaviour {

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
            FindObjectOfType<damageplayer>().leftcollision = true;
           
        }
        
    }
    void OnTriggerExit(Collider other)
    {

        if (other.transform.tag == "player")
        {
            FindObjectOfType<damageplayer>().leftcollision = false;
            
        }

    }
}
