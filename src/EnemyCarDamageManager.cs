/*
 * Tracks an enemy car's health and destroys it when shot down, rammed by the player or hit by an
 * object tagged "garirocket". Destruction runs once, guarded by isdead. It stops the car's own EGun,
 * if it has one, and adds 100 coins to the Gamemanager. It also bumps a shared kill
 * count and frees the rigidbody so that random torque and velocity send it tumbling. Explosion and
 * fire effects are attached before the object is destroyed three seconds later.
 */
using System;
using UnityEngine;

public class EnemyCarDamageManager : MonoBehaviour
{
    public float health = 100;
    public GameObject explosion;
    public GameObject fire;
    /// <summary>
    /// Static, so every enemy car adds to the same count.
    /// </summary>
    public static int count;
    public Rigidbody rg;
    public Vector3 toruqe;
    public float timer;
    public bool isdead;
    private wase was;
    // Start is called before the first frame update
    void Start()
    {
        was=GetComponent<wase>();
    }


    public void hit(float damage)
    {
        // Later hits are ignored once the car is dead, so coins and count rise once per car.
        if(isdead==true)
        {
            return;
        }
        health-=damage;

        // With health 100 and damage 0.8, the 125th hit brings health to zero and destroys the
        // car.
        if(health<=0)
        {
            destroycar();
        }
    }
    void OnCollisionEnter(Collision col)
    {
       if(isdead==true)
        {
            return;
        }
        if(col.transform.tag=="player")
        {
            // A ram also hurts the player by 5 and sets speed 10 on the wase component.
            GetComponent<AudioSource>().enabled=true;
            destroycar();
           FindObjectOfType<damageplayer>().hiting(5);
           was.speed=10;
           

        }
        if(col.transform.tag=="garirocket")
        {
            
            destroycar();

        }

    }
    void destroycar()
    {
        EGun gun=GetComponentInChildren<EGun>();
        if(gun)
        {
            gun.isfire=true;
            gun.enabled=false;
        }
        isdead=true;
        // Removing every constraint lets the car spin and fly freely.
        rg.constraints=RigidbodyConstraints.None;
           count++;
        FindObjectOfType<Gamemanager>().coin+=100;
           // Each torque axis is an integer from −1000 to 1999.
           toruqe.x= UnityEngine.Random.Range(-1000,2000);
           toruqe.y= UnityEngine.Random.Range(-1000,2000);
           toruqe.z=UnityEngine.Random.Range(-1000,2000);
            rg.AddTorque(toruqe,ForceMode.Impulse);
            // Upward speed is 8 to 15; the sideways factor is −2 to 1 times 8 to 15, e.g. −2 × 8 =
            // −16.
            rg.velocity=Vector3.up*UnityEngine.Random.Range(8,16)+Vector3.right*UnityEngine.Random.Range(-2,2)*UnityEngine.Random.Range(8,16);
           
            GameObject go= Instantiate(explosion,transform.position,transform.rotation);
            go.transform.parent=transform;
             go= Instantiate(fire,transform.position,transform.rotation);
            go.transform.parent=transform;
            // The effects are children, so they are removed with the car after three seconds.
            Destroy(gameObject,3);
    }
}
