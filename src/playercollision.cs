/*
 * Gives the object a knockback on each collision. It pushes away from the first contact point and
 * starts a timer. Once one second has passed the Rigidbody becomes kinematic, freezing it, and
 * after two seconds it is released and the timer resets.
 */
using UnityEngine;

public class playercollision : MonoBehaviour {

    public float ctime;
    public bool takar;
    Vector3 dir;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(takar)
        {
            ctime += Time.deltaTime;
            if(ctime>=1f)
            {
                transform.GetComponent<Rigidbody>().isKinematic = true;

            }
            if(ctime>=2f)
            {
                takar = false;
                transform.GetComponent<Rigidbody>().isKinematic = false;

                ctime = 0;
            }
        }
	}

    void OnCollisionEnter(Collision col)
    {
        // A second collision during the cycle sets the flag again but does not reset ctime, so the
        // two-second window is measured from the first hit.
        takar = true;
        Debug.Log(col.transform.name);

        dir = col.contacts[0].point - this.transform.position;
        // Force grows with the contact's distance from the pivot: a contact 0.5 units away gives a
        // push of 50 units, directed away from the contact.
        transform.GetComponent<Rigidbody>().AddForce(-dir * 100f);
    }

    void OnCollisionExit(Collision col)
    {
    }
}
