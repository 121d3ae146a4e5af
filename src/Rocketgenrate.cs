/*
 * Spawns a rocket at a random rocket point every 50 seconds and a health pickup at a random health
 * point every 40 seconds, each on its own timer.
 */
using UnityEngine;

public class Rocketgenrate : MonoBehaviour {
	public GameObject rocketgenrate;
	public Transform[] rocketpoint;
	public Transform[] healthpoint;
	public GameObject healthgenrate;
	public float rockettimer;
	public float healthtimer;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		rockettimer+=Time.deltaTime;
		if(rockettimer>=50f){
			// Integer Random.Range excludes the upper bound, so every index in the array can come
			// up.
			int rocPos=Random.Range(0,rocketpoint.Length);
			Instantiate(rocketgenrate,rocketpoint[rocPos].transform.position,Quaternion.identity);
			rockettimer=0f;
		}

		healthtimer+=Time.deltaTime;
		if(healthtimer>40f){
			int healthPos=Random.Range(0,healthpoint.Length);
			Instantiate(healthgenrate,healthpoint[healthPos].transform.position,Quaternion.identity);
			healthtimer=0f;
		}
	}


}
