/*
 * Drives an object along its right axis every frame. Every five seconds it slows down and eases
 * sideways toward one of two x positions, picked at random. A coroutine then restores full speed
 * and restarts the cycle. The timer, tme and check fields carry the state of the current cycle
 * between frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI1 : MonoBehaviour
{
    public float timer;
    public float speed;
    public bool tme;
    int check;
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // Moves a fixed step per frame rather than per second, so the real speed depends on frame
        // rate.
        transform.position += transform.right * speed;
        timer = timer + Time.deltaTime;

        // This branch runs on every frame after five seconds; the waittime coroutine starts once per
        // cycle, with the lane choice.
        if (timer>5)
        {
            speed=0.3f;
            // tme makes sure one lane is chosen per cycle, not a new one each frame.
            if(!tme)
            {
                tme=true;
                // The integer Range excludes its upper bound, so check is always 1 or 2.
                check=UnityEngine.Random.Range(1,3);
                Debug.Log(check);
                StartCoroutine(waittime());
            }

             if(check==1)
            {
                // Lerp with deltaTime covers a fraction of the remaining gap each frame: from x
                // 260 with deltaTime 0.02, x becomes 260 + (250 − 260) × 0.02 = 259.8.
                transform.position=new Vector3(Mathf.Lerp(transform.position.x, 250, Time.deltaTime), transform.position.y, transform.position.z);
            }
            if(check==2)
            {
                transform.position=new Vector3(Mathf.Lerp(transform.position.x, 240, Time.deltaTime), transform.position.y, transform.position.z);
            }
        }
    }
    /// <summary>
    /// After two seconds, resets the timer and flag and restores speed to 0.6, which starts the
    /// next five-second cycle.
    /// </summary>
    IEnumerator waittime()
    {
        yield return new WaitForSeconds(2);
        timer=0;
        tme=false;
        speed=0.6f;
    }
}
