/*
 * Handles hitscan firing for guns. The player's gun fires while the playpanel's fire flag is set,
 * at most once every fireRate seconds. A gun tagged "enemeygun" instead fires every fr seconds
 * from a coroutine. Each shot spawns a flash and a bullet line, then casts a ray up to 500 units
 * forward. The hit object takes gundamage through EnemyCarDamageManager or damageplayer, depending
 * on its tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour
{
    public GameObject firepoint;
    public GameObject muzzleflash;
    public GameObject bulletline;
    public float fireRate=0.2f;
    private float nextFire;
    private RaycastHit hit;
    public GameObject hitparticle;
    public float gundamage;
    public float fr=0.5f;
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
       // Looks up the playpanel every frame and reads its fire flag.
       if(transform.tag!="enemeygun" && FindObjectOfType<playpanel>().fire)
       {
       // nextFire counts down in scaled time; with fireRate 0.2 the gun fires about five times a
       // second while fire is held.
       nextFire-= Time.deltaTime;
       if(nextFire<0)
       {
          fire1();
          // Resetting after the shot spaces out the next one by fireRate.
          nextFire=fireRate;
       }
       }
    }
    IEnumerator firewait()
    {
        while(true)
        {
            yield return new WaitForSeconds(fr);
            fire1();
        }
    }

    public void fire1()
    {
        Instantiate(muzzleflash,firepoint.transform.position,firepoint.transform.rotation);
        // The bullet line is left unparented, so it stays where it was spawned.
        Instantiate(bulletline,firepoint.transform.position,Quaternion.identity);
        if(Physics.Raycast(firepoint.transform.position,firepoint.transform.forward,out hit,500))
        {
            GameObject go=Instantiate(hitparticle,hit.point,Quaternion.identity);
            // Parenting the spark to the hit object keeps it on the target as it moves.
            go.transform.parent=hit.transform;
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
