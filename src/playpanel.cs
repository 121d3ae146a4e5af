/*
 * Holds the match's fire and rocket-fire flags. Each is set while F or R is held, or while the
 * matching on-screen button is down through the press and release handlers. The flags are public,
 * and nothing in this class acts on them. Both restart handlers reload the current scene, and
 * restartclick also sets time scale back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playpanel : MonoBehaviour {
    public GameObject weaponbtn;
    public GameObject gunsbutn;
    public GameObject rocketbtn;
    public bool click;
    public bool fire;
    public bool rocketfire;

    public float playerpos, enemeypos;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKeyDown(KeyCode.F))
        {
            fire = true;
        }
        // Keyboard and touch write the same flag, so releasing either the key or the button clears
        // it.
        if(Input.GetKeyUp(KeyCode.F))
        {
            fire = false;
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            rocketfire = true;
        }
        if (Input.GetKeyUp(KeyCode.R))
        {
            rocketfire = false;
        }
	}

    public void restartclick()
    {
        click = true;
        Application.LoadLevel(Application.loadedLevel);
        // timeScale is a global setting that survives a scene reload, so restart, which skips this
        // line, keeps whatever scale was set before.
        Time.timeScale = 1;

       
   
    }

    public void rocketclick()
    {
        rocketbtn.gameObject.SetActive(false);
    }

    // mobile controls 

    public void firebutnclick()
    {
        fire = true;
    }
    public void firebutnup()
    {
        fire = false;
    }


    public void rkclick()
    {
        rocketfire = true;
    }
    public void rkbtnup()
    {
        rocketfire = false;
    }



    public void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    IEnumerator rocketfirewait()
    {
        yield return new WaitForSeconds(2f);
    }

    
}
