/*
 * Drives an opponent car from where it sits along z relative to the player, in three bands: well
 * ahead (forward), level (equal) or well behind (back). Each frame Update first runs any collision
 * knock-back, then measures the z gap, picks a state and runs that state's movement in a fixed
 * order. Forward weaves between lane edges, back trails the player's x and fires the enemy gun,
 * and equal either closes in sideways or drops back. Many bools are state-entry flags that each
 * state branch and each collision clears. resetvalues clears timers and flags when the car is
 * respawned.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarAI : MonoBehaviour {

    /// <summary>
    /// Which z band the car was last placed in; gaps between the bands keep the previous value.
    /// </summary>
    public enum CarState
    {
        equal,
        forward,
        back

    }

    public AnimationCurve anim_curve;
    public float curvetimer;

    public GameObject player;
    public GameObject Ecar;
    public GameObject destruction;
    public Rigidbody rg;
    public CarState currentstate;
    public float equaltimer;
    public float speed;
    public float backtimer;
    public float forwardtimer;
    public bool istrue;
    public int genrate;
    public Image healthbar;
    public static bool carfire;

    public bool isgenrate;
    /// <summary>
    /// Seconds between enemy gun shots while in the back state; nextFire counts down toward the
    /// next shot.
    /// </summary>
    private float fireRate = 0.2f;
    private float nextFire;

    public bool equal;
    public float distance;
    public bool pechy;
    public bool moveable;
    public float distance1;
    /// <summary>
    /// Phase of the lateral weave used when the car is far from the player's x: phase 1 heads for a
    /// lane edge and phase 2 heads back toward oneside.
    /// </summary>
    public float move1=1, move2=2;
    public int move;
    public bool janydo;
    public bool takarmari;
    public float ctimer;
    public Vector3 dir;
    public bool forwradgye;

    public float prev_pos;
    public float currt_pos;
    public bool iscolide= false;
    public bool rightmove;
    public bool leftmove;
    public bool idrodr;
    public bool bharmove;
    public float rtlf;
    public GameObject oneside;
    public int levelboss;
    public bool brabr;
    public bool pechygai;
    public bool aggygai;
    public bool aftrcollision;
    public float timer1;

    // Use this for initialization
    void Start () {
        // Both start equal, so the first frame records no sideways movement.
        prev_pos = currt_pos = transform.position.x;
        // Read once here; a value of 5 pins the car's height at the end of every Update.
        levelboss = PlayerPrefs.GetInt("bosslevel");
    }

    // Update is called once per frame
    void Update () {

        // Knock-back after hitting the player lasts while ctimer is at most 0.3 s, pushing along
        // dir with 15000 times the curve value; a curve value of 0.5 gives a force of 7500 that
        // frame.
        if (takarmari)
        {
            ctimer += Time.deltaTime;
            curvetimer += Time.deltaTime;
            rg.AddForce(dir * 15000*anim_curve.Evaluate(curvetimer), ForceMode.Force);
            if(ctimer > 0.3f)
            {
                takarmari = false;
            }
        }
        if (takarmari==false && aftrcollision == false)
        {
            aftrcollision = true;
        }

      // Positive when the player is ahead in z. For example, player at z 100 and car at z 105
      // gives -5, which falls in the forward band (at or below -3.2).
      distance1 = player.transform.position.z - transform.position.z;

        if (distance1 <= -3.2f)
        {
            currentstate = CarState.forward;
            equaltimer = 0;
            brabr = false;
            pechygai = false;
            istrue = false;
            aftrcollision = false;
            if (aggygai == false)
            {
                aggygai = true;
            }
        }

        // Forward state runs before the back and equal checks, so a state change later in the
        // frame takes effect from the next frame.
        if (currentstate == CarState.forward)
        {
            // This local hides the speed field. Lerp(x, x + 3, dt * 1) moves the car 3 * dt per
            // frame, so 0.06 units at dt 0.02.
            float speed = 1;
            distance = Mathf.Abs(player.transform.position.x - transform.position.x);
            forwardtimer += Time.deltaTime;
            // After 1.5 s in forward, spins the first TyersRotate found and sets a fixed z
            // velocity of 10 times forward.z, with x and y velocity cleared.
            if (forwardtimer >= 1.5f)
            {
                FindObjectOfType<TyersRotate>().rotatespeed = 10;
                rg.velocity = new Vector3(0, 0, transform.forward.z * 10);
            }
            // Within 2.5 units of the player's x, both weave phases return to 1 and the car
            // zigzags between x 239 and 250.
            if (distance < 2.5f)
            {
                move2 = 1;
                move1 = 1;
                if (pechy == false)
                {

                    // idrodr makes the direction pick happen once. Random.Range(1, 3) on ints
                    // returns 1 or 2, and the pick stays until resetvalues clears idrodr.
                    if (idrodr == false)
                    {
                        moveable = true;
                        idrodr = true;
                        move = Random.Range(1, 3);
                    }
                    if (moveable == true)
                    {
                        if (move == 1)
                        {
                            if (transform.position.x >= 250)
                            {
                                move = 2;
                            }
                            transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x + 3, Time.deltaTime * speed), transform.position.y, transform.position.z);
                        }
                        if (move == 2)
                        {
                            if (transform.position.x <= 239)
                            {
                                move = 1;
                            }
                           transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x - 3, Time.deltaTime * speed), transform.position.y , transform.position.z);
                        }
                    }

                }
            }
            else
            {
                // Car is to the player's right. It eases toward x 251 until it reaches 250, then
                // eases toward oneside until within 0.5, then starts over.
                if (transform.position.x > player.transform.position.x)
                {
                    if(move1 == 1)
                    {
                        if(transform.position.x >= 250)
                        {
                            move1 = 2;
                        }
                        transform.position = new Vector3(Mathf.Lerp(transform.position.x, 251, Time.deltaTime), transform.position.y, transform.position.z);
                    }
                    if(move1 == 2)
                    {
                        float gap = Mathf.Abs(transform.position.x - oneside.transform.position.x);
                        if(gap < 0.5f)
                        {
                            move1 = 1;
                        }
                        transform.position = new Vector3(Mathf.Lerp(transform.position.x, oneside.transform.position.x, Time.deltaTime), transform.position.y, transform.position.z);
                    }
                }
                else
                {
                    // Mirror case on the player's left: it eases toward x 237 until it reaches 238
                    // or below, then toward oneside until within 0.3.
                    if (move2 == 1)
                    {
                        if (transform.position.x <= 238)
                        {
                            move2 = 2;
                        }
                        transform.position = new Vector3(Mathf.Lerp(transform.position.x, 237, Time.deltaTime), transform.position.y, transform.position.z);
                    }
                    if (move2 == 2)
                    {
                        float gap = Mathf.Abs(transform.position.x - oneside.transform.position.x);
                        if (gap < 0.3f)
                        {
                            move2 = 1;
                        }
                        transform.position = new Vector3(Mathf.Lerp(transform.position.x, oneside.transform.position.x, Time.deltaTime), transform.position.y, transform.position.z);
                    }
                }
            }  
        }

      
        // Car is 7 or more behind the player. This sets the shared static carfire flag and clears
        // the other states' timers and flags.
        if (distance1 >= 7)
        {
            currentstate = CarState.back;
            forwardtimer = 0;
            carfire = true;
            istrue = false;
            equaltimer = 0;
            brabr = false;
            aggygai = false;
            aftrcollision = false;
            moveable = false;
            if (pechygai == false)
            {
                pechygai = true;
            }
        }
        if (currentstate == CarState.back)
        {
            backtimer += Time.deltaTime;
            if(backtimer > 5)
            {
            }
            if (carfire)
            {
                // The first shot fires as soon as nextFire drops below zero, then every 0.2 s.
                // Each frame fires at most one shot, whatever the frame time.
                nextFire -= Time.deltaTime;
                if (nextFire < 0)
                {
                    nextFire = fireRate;
                    FindObjectOfType<EnemeyGun>().fire();
                }
            }
          // Lerp with dt closes a dt fraction of the x gap each frame; a gap of 4 at dt 0.02
          // closes 0.08.
          transform.position = new Vector3(Mathf.Lerp(transform.position.x, player.transform.position.x, Time.deltaTime), transform.position.y, transform.position.z);
        }


        // Level band, from 1 to 6 behind the player. The player's parent Rigidbody is set
        // non-kinematic on every frame spent in this band.
        if (distance1 <= 6 && distance1 >=1)
        {
            forwardtimer = 0;
            currentstate = CarState.equal;
            player.transform.parent.transform.GetComponent<Rigidbody>().isKinematic = false;
            backtimer = 0;
            
            pechygai = false;
            aggygai = false;
            moveable = false;
            if (brabr == false)
            {
                brabr = true;
            }
        }
       
        if (currentstate == CarState.equal)
        {
            equaltimer += Time.deltaTime;
            carfire = false;
            // After one second level, istrue makes one pick per entry: 1 tracks the player's x at
            // five times the rate, 2 eases z toward -10.
            if (equaltimer > 1)
            {
              if(istrue == false)
                {
                    istrue = true;
                    genrate = Random.Range(1, 3);
                }
              if(genrate == 1)
                { 
                  transform.position = new Vector3(Mathf.Lerp(transform.position.x, player.transform.position.x, Time.deltaTime * 5), transform.position.y , transform.position.z);
                }
              else if(genrate == 2)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, -10, Time.deltaTime));
            }
              
            }
        }
        if (PlayerPrefs.GetInt("streetrace")==1)
        {
            
        }
        if(levelboss == 5)
        {
            transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
        }
        // Keeps the x of the last two frames; currt_pos is the x after this frame's moves.
        prev_pos = currt_pos;
        currt_pos = transform.position.x;
    }
    /// <summary>
    /// Clears timers, state flags and the weave pick, and refills the health bar. Regenratecar
    /// calls it once a respawned car has caught up.
    /// </summary>
    public void resetvalues()
    {
        equaltimer = 0;
        forwardtimer = 0;
        backtimer = 0;
        aggygai = false;
        pechygai = false;
        aftrcollision = false;
        healthbar.fillAmount = 1;
        moveable = false;
        istrue = false;
        idrodr = false;
        pechy = false;
       
       
    }
    /// <summary>
    /// iscolide ignores further contacts until OnCollisionExit. Any first contact clears the
    /// state-entry flags, and only contact with the player tag starts a knock-back.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
      if(iscolide == false)
        {
            iscolide = true;
            pechygai = false;
            aggygai = false;
            brabr = false;
            aftrcollision = false;
            if (collision.transform.tag == "player")
            {
                rg.velocity = Vector3.zero;
                curvetimer = 0;
                ctimer = 0;
                takarmari = true;

                equaltimer = 0f;
                forwardtimer = 0f;
                backtimer = 0f;
                istrue = false;
                // dir is the unit vector from the contact point back toward the car's pivot; a hit
                // at the car's +x side gives dir pointing along -x.
                dir = collision.contacts[0].point - transform.position;
                dir = -(dir.normalized);
            }
        }
    }
    /// <summary>
    /// After 2.5 s, sets the static flag that Regenratecar.Update reads to respawn the opponent.
    /// </summary>
    IEnumerator waitgenrate()
    {

        yield return new WaitForSeconds(2.5f);
        Regenratecar.genrate = true;
    }
    private void OnCollisionExit(Collision col)
    {
        iscolide = false;
    }
}
