/*
 * Runs the gameplay session: pausing, the exit prompt, HUD counters, difficulty over time and
 * saving totals on leaving. Update reads Escape, sets rocket damage on the destroyrocketheli
 * object found, and shows the helicopter-killed text for two seconds. It also counts elapsed time,
 * turning on more vehicle points at 60, 120 and 180 seconds and raising EGun damage. Menu buttons
 * pause by setting Time.timeScale to 0 and swapping panels. Retry and home add the session's coins
 * and diamonds to the stored totals before loading a scene. levelfailed shows the failure panel
 * after a two-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gamemanager : MonoBehaviour
{
    public UnityEngine.GameObject gameplay;
   public UnityEngine.GameObject failedpanel;
   public UnityEngine.GameObject pausepanel;
   public UnityEngine.GameObject exitpanel;
   public bool levelfail;
   public int coin;
   public int rocket;
   public int diamond;
   public Text cointext;
   public Text diamontext;
   public Text rocketnmber;
   public Text timertext;
   public float starttimer;
   public float helitimer;
   public Text killedtext;
   public bool helikilled;
   public GameObject[] vehiclepoints;
   public int rocketcount;
    // Start is called before the first frame update
    void Start()
    {
        // Each session starts with five rockets.
        rocket=5;
    }

    // Update is called once per frame
    void Update()
    {  
       
        // Escape freezes time and shows the exit panel; noclick undoes this.
        if(Input.GetKey(KeyCode.Escape))
       {
           Time.timeScale=0;
           gameplay.gameObject.SetActive(false);
           exitpanel.gameObject.SetActive(true);
       }
       // Rocket damage is 10 while rocketcount is below 2, and 20 from 2 onward.
       if(rocketcount<2)
       {
        if(FindObjectOfType<destroyrocketheli>())
        {
        FindObjectOfType<destroyrocketheli>().rocketdamage=10;
        }
       }
       else   
       {
        if(FindObjectOfType<destroyrocketheli>())
        {
        FindObjectOfType<destroyrocketheli>().rocketdamage=20;
        }
       }
      
       if(helikilled)
       {
           // Counts scaled time, so the two-second display stops while paused.
           helitimer+= Time.deltaTime;
        if(helitimer>=2)
        {
            killedtext.gameObject.SetActive(false);
                    helitimer=0;
        helikilled=false;
        }
        else
        {
            killedtext.gameObject.SetActive(true);
        }
       }
       // starttimer is elapsed scaled seconds; the checks below run every frame, so a stage stays
       // on once its threshold passes.
       starttimer+=Time.deltaTime;
       if(starttimer>=60)
       {
           // Needs at least five entries in vehiclepoints, since indices 2 to 4 are used.
           vehiclepoints[2].gameObject.SetActive(true);
           if(FindObjectOfType<EGun>())
           {
               FindObjectOfType<EGun>().gundamage=0.8f;
           }
          
       }
        // At 120 seconds both blocks run, and this later one leaves gundamage at 1.
        if(starttimer>=120)
       {
           vehiclepoints[3].gameObject.SetActive(true);
                  if(FindObjectOfType<EGun>())
           {
               FindObjectOfType<EGun>().gundamage=1f;
           }
       }
       if(starttimer>=180)
       {
           vehiclepoints[4].gameObject.SetActive(true);
       }

       // F0 rounds to whole seconds, e.g. 59.6 shows as 60.
       timertext.text=starttimer.ToString("F0");
       cointext.text=coin.ToString();
       diamontext.text=diamond.ToString();
       rocketnmber.text=rocket.ToString();
    }

    public void pusebtnclick()
    {
        Time.timeScale=0;
        gameplay.gameObject.SetActive(false);
        pausepanel.gameObject.SetActive(true);
    }
    public void resumeclick()
    {
        Time.timeScale=1;
        pausepanel.gameObject.SetActive(false);
        gameplay.gameObject.SetActive(true);
    }

    public void retrybtnclick()
    {
        // A missing key reads as 0, so the first save equals the session total.
        int diamonds=PlayerPrefs.GetInt("diamondscore");
        diamonds+=diamond;
        PlayerPrefs.SetInt("diamondscore",diamonds);
        int coins=PlayerPrefs.GetInt("coinscore");
        coins+=coin;
        PlayerPrefs.SetInt("coinscore",coins);
        Time.timeScale=1;
        // Counters are cleared before the scene reload.
        rocket=coin=diamond=0;
        // Reloads the current scene to restart the run.
        Application.LoadLevel(Application.loadedLevel);

    }

     public void homebtnclick()
    {
        int diamonds=PlayerPrefs.GetInt("diamondscore");
        diamonds+=diamond;
        PlayerPrefs.SetInt("diamondscore",diamonds);
        int coins=PlayerPrefs.GetInt("coinscore");
        coins+=coin;
        PlayerPrefs.SetInt("coinscore",coins);
        Time.timeScale=1;
        rocket=coin=diamond=0;
         // Loads the first scene in the build list.
         Application.LoadLevel(0);

    }

    public void levelfailed()
    {
      
            StartCoroutine(failedwait());

    }

    IEnumerator failedwait()
    {
        // Time is waited in scaled seconds, so a zero timeScale holds the failure panel back.
        yield return new WaitForSeconds(2);
         if(FindObjectOfType<damageplayer>())
         {
             // Hides the player's vehicle before showing the failure panel.
             FindObjectOfType<damageplayer>().vehicle.transform.gameObject.SetActive(false);
         }
             gameplay.gameObject.SetActive(false);
            failedpanel.gameObject.SetActive(true);
    }

    public void yesclick()
    {
        // Quits the application.
        Application.Quit();
    }
    public void noclick()
    {
        Time.timeScale=1;
        exitpanel.gameObject.SetActive(false);
        gameplay.gameObject.SetActive(true);

    }
}
