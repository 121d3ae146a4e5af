/*
 * Helicopter enemy. Update moves it toward points[pointindex] at speed, keeps it facing the
 * player, and advances the waypoint index when within 0.5 units, wrapping back to 0. Attacks
 * follow a 40 s cycle: rockets every fireRate seconds while timer < 20, then bullets every 0.2 s
 * until the reset at 40. hitrocket applies damage, and on the hit that crosses zero it hands
 * control to helimovement, rewards the player, and tumbles the helicopter before destroying it.
 * points must be assigned, as genratehelicaptor does right after spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class heli : MonoBehaviour
{
    public GameObject othercar;
    public GameObject rocket;
    public GameObject bullets;
    public float fw = 2f;
    public float fireRate = 0.5f;
    public GameObject firstpoint;
    public GameObject secondpoint;
    public GameObject target;
    public float timer;
    public float damage;
    public RaycastHit hit;
    /// <summary>
    /// Static and shared by all helicopters. genratehelicaptor sets it; it is not read here.
    /// </summary>
    public static bool move;
    public float health;
    public Transform[] points;
    public int pointindex;
    public float speed;
    /// <summary>
    /// Starts at 1, so the first rocket leaves one second after spawn.
    /// </summary>
    private float nextFire = 1;
    public Vector3 torque;
    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindWithTag("point1");
        firstpoint = GameObject.FindWithTag("point1");
        secondpoint = GameObject.FindWithTag("point2");
        othercar = GameObject.FindWithTag("player");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, points[pointindex].transform.position, Time.deltaTime * speed);
        transform.LookAt(othercar.transform);
        // Arrival threshold. speed must be high enough to reach within 0.5 units or the waypoint
        // never advances.
        if (Vector3.Distance(transform.position, points[pointindex].position) < 0.5f)
        { 
            pointindex++;
            if (pointindex >= points.Length)
            {
                pointindex = 0;
            }
        }
        timer += Time.deltaTime;
        if (timer < 20)
        {
            nextFire -= Time.deltaTime;
            if (nextFire < 0)
            {
                rocketfire();
                nextFire = fireRate;
            }
        }
        if (timer> 20)
        {
            nextFire -= Time.deltaTime;
            if (nextFire < 0)
            {
                bulletfire();
                nextFire = 0.2f;
            }
        }
        if (timer>=40)
        {
            timer= 0;
        }
    }
    /// <summary>
    /// Once started as a coroutine, fires a rocket every fw seconds with no end.
    /// </summary>
    IEnumerator rocketfirewait()
    {
        while (true)
        {
            yield return new WaitForSeconds(fw);
            rocketfire();
        }
    }
    public void hitrocket(int damagerocket)
    {
        health -= damagerocket;
        // True only for the hit that crosses zero, so the death sequence runs once. For example,
        // health 30 and damage 50 give -20, and -20 + 50 > 0, so it dies. A later hit of 10 gives
        // -30, and -20 is not > 0, so nothing repeats.
        if (health <= 0 && health + damagerocket > 0)
        {
            transform.GetComponent<heli>().enabled = false;
            transform.GetComponent<helimovement>().enabled = true;
            FindObjectOfType<Gamemanager>().diamond +=5;
            FindObjectOfType<Gamemanager>().helikilled = true;
            transform.gameObject.AddComponent<Rigidbody>();
            // The integer Random.Range excludes its max, so each axis is in -1000..1999, biased
            // positive.
            torque.x = Random.Range(-1000, 2000);
            torque.y = Random.Range(-1000, 2000);
            torque.z = Random.Range(-1000, 2000);
            transform.GetComponent<Rigidbody>().AddTorque(torque, ForceMode.Impulse);
            // The helicopter is removed 2 s after the tumble starts.
            Destroy(transform.gameObject, 2);
        }
    }
    public void rocketfire()
    {
        GameObject projectile =Instantiate(rocket, transform.GetChild(0).transform.position, Quaternion.identity);
        projectile.transform.LookAt(othercar.transform);
        Vector3 ppos = othercar.transform.GetChild(0).transform.position;
        Vector3 fpos = projectile.transform.position;
        // The direction runs from the muzzle to the player's first child. Normalizing it makes the
        // 2000 force the same at any distance.
        Vector3 force = ppos - fpos;

        force.Normalize();
       // The rocket prefab must have a Rigidbody.
       projectile.transform.GetComponent<Rigidbody>().AddForce(force * 2000);
    }
    public void bulletfire()
    {
        GameObject projectile = Instantiate(bullets, transform.GetChild(0).transform.position, Quaternion.identity);
        projectile.transform.LookAt(othercar.transform);
        Vector3 ppos = othercar.transform.GetChild(0).transform.position;
        Vector3 fpos = projectile.transform.position;
        Vector3 force = ppos - fpos;

        force.Normalize();
        // Same launch as rocketfire, using the bullet prefab.
        projectile.transform.GetComponent<Rigidbody>().AddForce(force * 2000);
    }
}
