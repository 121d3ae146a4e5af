/*
 * Takes the dust and explosion effects that a rocket spawned on a ground impact and parents them
 * to this object when that rocket touches it.
 */
using UnityEngine;

public class checkparticle : MonoBehaviour {
	public GameObject dustparticle;
	public GameObject explosionparticle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision other){
		
		// temp is set only after the rocket has hit the ground.
		if((other.transform).tag=="RocketHeli" && (other.transform).GetComponent<destroyrocketheli>().temp){
			dustparticle=(other.transform).GetComponent<destroyrocketheli>().temp;
			explosionparticle=(other.transform).GetComponent<destroyrocketheli>().temp1;
			explosionparticle.transform.parent=this.transform;
			dustparticle.transform.parent=this.transform;
		}
	}
}
