using UnityEngine;

public class bulletdestroy : MonoBehaviour {
	public float damgerate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col){
		if(col.transform.tag=="player"){
			Destroy (this.gameObject);

			col.transform.GetComponent<damageplayer> ().hiting (damgerate);
		}
		if(col.transform.tag=="ground"){
			Destroy (this.gameObject);
		}
	}
}
