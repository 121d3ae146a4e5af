/*
 * A finish trigger that decides the race by which tagged car enters it first. A car tagged player
 * sets the static win flag and gamemanager.levelpass. A car tagged enemey sets the static lose
 * flag and gamemanager.levelfail. Either way the opponent's AI is disabled.
 */
using UnityEngine;

public class Finaldestation : MonoBehaviour {

    public static bool win;
    public static bool lose;

    public GameObject Pcar;
    public GameObject Ecar;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "player")
        {
            Debug.Log("you win");
            win = true;
            FindObjectOfType<gamemanager>().levelpass = true;
            // Disables only the opponent's CarAI; gamemanager reacts to the flag on its next
            // Update.
            Ecar.transform.GetComponent<CarAI>().enabled = false;
        }
        if (col.transform.tag == "enemey")
        {
            Debug.Log("you lose");
            lose = true;
            FindObjectOfType<gamemanager>().levelfail = true;
            Ecar.transform.GetComponent<CarAI>().enabled = false;
        }
    }
}
