/*
 * Sets up and drives the player's car. Start shows only the car model at the index stored under
 * selectcar and tells every rocket point to show the rocket stored under selectrocket. Update then
 * moves the object forward at speed, shifts it sideways by device tilt times tilespeed, and clamps
 * x to 238–251.
 */
using UnityEngine;

public class carmove : MonoBehaviour {

    public Animator car_anim;
    public float speed, tilespeed;
    public GameObject[] cars;
    public newgunscritp[] gunspoints, rocketpoints;
    public GameObject[] guns;

    public int gunget;
    public int rocketget;

	// Use this for initialization
	void Start () {

        // GetInt returns 0 when the key is missing, so the first car is shown until a car has been
        // equipped in the menu.
        int selectedcar = PlayerPrefs.GetInt("selectcar");
        Debug.Log(selectedcar);

        for (int i = 0; i < cars.Length; i++)
        {
            if (selectedcar == i)
            {
                cars[selectedcar].transform.gameObject.SetActive(true);
            }
            else
            {
                cars[i].transform.gameObject.SetActive(false);
            }
        }


        gunget = PlayerPrefs.GetInt("selectgun");
        foreach (newgunscritp des in gunspoints)
        {
        }


        rocketget = PlayerPrefs.GetInt("selectrocket");
        foreach (newgunscritp r in rocketpoints)
        {
            r.activerocketplay(rocketget);
        }
	}
	// Update is called once per frame
	void Update () {

        // The clamp runs before this frame's sideways move, so x can pass a bound for one frame
        // until the next Update pulls it back.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, 238f, 251f), transform.position.y, transform.position.z);
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        transform.Translate(Input.acceleration.x * Time.deltaTime * tilespeed,0,0);
        // The animator's Speed parameter receives the raw sideways tilt, not the forward speed.
        car_anim.SetFloat("Speed", Input.acceleration.x);
	}
}
