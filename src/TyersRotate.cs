using UnityEngine;

public class TyersRotate : MonoBehaviour {

    public float rotatespeed =.5f;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(rotatespeed, 0, 0);
	}
}
