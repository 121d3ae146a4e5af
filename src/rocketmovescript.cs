/*
 * Moves the object 20 units per second along its own backward axis.
 */
using UnityEngine;

public class rocketmovescript : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        transform.Translate(-Vector3.forward * Time.deltaTime * 20);
	}
}
