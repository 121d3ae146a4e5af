/*
 * Resolves a rocket's first collision by tag: it damages the player or the heli, leaves an
 * explosion and dust on the ground, or simply removes itself on an enemy.
 */
using UnityEngine;

public class destroyrocketheli : MonoBehaviour {

	public GameObject explosion;
	public GameObject dustparticle;
	
	public GameObject temp;
	public GameObject temp1;

	public int rocketdamage;
	public Vector3 notepos;

	
	public bool hit;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		// This is rescheduled every frame; the first scheduled call removes the rocket about 10
		// seconds after its first Update.
		Destroy (this.gameObject, 10f);
	}
	void OnCollisionEnter(Collision collision){
		// hit makes only the first collision count.
		if(hit==false)
		{
			hit=true;			
		if (collision.transform.tag == "enemey") {
				Destroy (this.gameObject);
			}

			if (collision.transform.tag == "player") {
				Destroy (this.gameObject);
				Instantiate (explosion, collision.transform.position, Quaternion.identity);
				
				collision.transform.GetComponent<damageplayer> ().hiting (rocketdamage);

			}
			if (collision.transform.tag == "ground") {
				
				// The effects are kept in temp1 and temp so that checkparticle can take them over.
				temp1= Instantiate (explosion, collision.contacts [0].point, Quaternion.identity);
				temp= Instantiate (dustparticle, collision.contacts [0].point, Quaternion.identity);



				Destroy (this.gameObject);
			}
			if (collision.transform.tag == "heli") {
				Instantiate (explosion, collision.contacts [0].point, Quaternion.identity);
				FindObjectOfType<heli>().hitrocket(rocketdamage);
				Destroy (this.gameObject);
			}
		}
	}
}
