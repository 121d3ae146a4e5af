/*
 * Holds the gun and rocket models at one mount and shows exactly one of each by index. Every other
 * entry is hidden, and an index outside the array hides them all. carmove calls activerocketplay
 * with the stored rocket choice at match start.
 */
using UnityEngine;

public class newgunscritp : MonoBehaviour {

    public GameObject[] guns;
    public GameObject[] rocketpoints;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void activegunplay(int index)
    {
        for (int i = 0; i < guns.Length; i++)
        {
            if(index == i)
            {
                guns[index].gameObject.SetActive(true);
            }
            else
            {
                guns[i].gameObject.SetActive(false);
            }
        }
    }


    public void activerocketplay(int index)
    {
        for (int i = 0; i < rocketpoints.Length; i++)
        {
            if(index == i)
            {
                rocketpoints[index].gameObject.SetActive(true);
            }
            else
            {
                rocketpoints[i].gameObject.SetActive(false);
            }
        }
    }
}
