/*
 * Gives enemy guns timed hitscan fire. Objects tagged "enemeygun" start a loop that calls fire
 * every fr seconds. fire spawns a muzzle flash and a short bullet line, then casts a ray up to 500
 * units along the fire point's forward axis. Whatever the ray hits is damaged through its
 * EnemyCarDamageManager or damageplayer component. Setting isfire to true, as
 * EnemyCarDamageManager does when a car is destroyed, silences fire().
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EGun : MonoBehaviour
{
    public GameObject muzzleflash;
    public GameObject bulletline;
    public GameObject hitparticle;
    public GameObject firepoint;
  
    public float fr=1;
    public float gundamage;
    public bool isfire;
    private RaycastHit hit;
    // Start is called before the first frame update
    void Start()
    {
        if(transform.tag=="enemeygun")
        {
            StartCoroutine(firewait());
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator firewait()
    {
        while(true)
        {
            // WaitForSeconds runs on scaled time, so the loop holds while Time.timeScale is zero.
            yield return new WaitForSeconds(fr);
            fire();
        }
    }

     public void fire()
    {
        if(isfire==false)
        {
        Instantiate(muzzleflash,firepoint.transform.position,firepoint.transform.rotation);
        GameObject go= Instantiate(bulletline,firepoint.transform.position,Quaternion.identity);
        // The line's second point sits 30 units back along local z.
        go.GetComponent<LineRenderer>().SetPosition(1, new Vector3(0, 0,-30f));
        // Parenting makes the line travel with the gun.
        go.transform.parent=transform;
        if(Physics.Raycast(firepoint.transform.position,firepoint.transform.forward,out hit,500))
        {
            GameObject hpart=Instantiate(hitparticle,hit.point,Quaternion.identity);
            // Parented to the object that was hit, so the spark follows that object as it moves.
            hpart.transform.parent=hit.transform;
            // The tag checks assume the hit object carries the matching component; GetComponent
            // returns null otherwise.
            if(hit.collider.tag=="enemey")
            {
                hit.transform.GetComponent<EnemyCarDamageManager>().hit(gundamage);
            }
            if(hit.collider.tag=="player")
            {
              hit.transform.GetComponent<damageplayer>().hiting(gundamage);

            }
        }
        }
    }
}
