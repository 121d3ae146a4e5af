using UnityEngine;

public class animationend : MonoBehaviour {

    public Animator car_anim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void resetanimation()
    {
    }
}
