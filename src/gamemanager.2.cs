/*
 * Runs a level's game-play UI and its end of level. For races with a finish point, each car's
 * progress goes to a slider. The pass and fail flags, which Finaldestation sets, swap the panels
 * and stop firing through playpanel. A pass also raises the saved level number by one. The pause,
 * resume, restart and home handlers set the time scale and reload scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamemanager : MonoBehaviour {

    public GameObject car;
    public GameObject enemycar;
    public GameObject gameplaypanel;
    public GameObject pausepanel;
    public GameObject completepanel;
    public GameObject failpanel;
    public bool levelfail;
    public bool levelpass;
    public int increment;
    public bool falto;
    public float carpos;
    public float enemycarpos;
    public Image playerbar, enemeybar;
    public GameObject finalpoint;
    public float distance, distance1;
    public float getdistance, getdistance1;
    public float start, total;
    public Slider playerslider;
    public Slider enemeyslider;

    // Use this for initialization
    void Start () {

        // Sets the stored streetrace flag unless the mode is tournament 2 or boss level 5. Once
        // set, it stays stored across later levels.
        if (PlayerPrefs.GetInt("tournment") != 2 && PlayerPrefs.GetInt("bosslevel") != 5)
        {
            PlayerPrefs.SetInt("streetrace", 1);
        }
        carpos = car.transform.position.z;
        enemycarpos = enemycar.transform.position.z;
        if (PlayerPrefs.GetInt("streetrace") != 1)
        {
            // The finish point's z is taken as the full race length, which assumes the race starts
            // near z 0.
            total = finalpoint.transform.position.z;
        }
       
    }
	
	// Update is called once per frame
	void Update () {

        if (PlayerPrefs.GetInt("streetrace") != 1)
        {
            distance = Mathf.Abs(car.transform.position.z - finalpoint.transform.position.z);
            // Works out |distance / total - 1|. For example, total 1000 with the car 750 from the
            // finish gives 0.25 progress.
            getdistance = Mathf.Abs((distance / total) + 1 - 2);
            // Formats with three decimals and parses back, rounding the slider value to three
            // places.
            getdistance = float.Parse(getdistance.ToString("F3"));
            playerslider.value = getdistance;

            distance1 = Mathf.Abs(enemycar.transform.position.z - finalpoint.transform.position.z);
            getdistance1 = Mathf.Abs((distance1 / total) + 1 - 2);
            getdistance1 = float.Parse(getdistance1.ToString("F3"));
            enemeyslider.value = getdistance1;        
        }
        // levelfail is never cleared here, so this panel swap repeats every frame after a loss.
        if (levelfail)
        {
            gameplaypanel.gameObject.SetActive(false);
            failpanel.gameObject.SetActive(true);
            car.transform.gameObject.SetActive(false);
            FindObjectOfType<playpanel>().fire = false;

        }
        if (levelpass)
        {
            gameplaypanel.gameObject.SetActive(false);
            completepanel.gameObject.SetActive(true);
            car.gameObject.SetActive(false);
            enemycar.gameObject.SetActive(false);
            
            // The level counter is raised once, because levelpass is cleared at the end of this
            // block.
            increment = PlayerPrefs.GetInt("currentLevel");

            increment = increment + 1;
            
            PlayerPrefs.SetInt("currentLevel", increment);

            Debug.Log(PlayerPrefs.GetInt("currentLevel"));
            FindObjectOfType<playpanel>().fire = false;
            levelpass = false;
        }
	}
    public void pausebtnclick()
    {
        gameplaypanel.gameObject.SetActive(false);
        pausepanel.gameObject.SetActive(true);
        // A time scale of 0 halts Update timing that uses deltaTime and all physics until resume
        // sets it back to 1.
        Time.timeScale = 0f;
    }
    public void homeclick()
    {
        // Clears the gun's static finish flag and restores time before loading scene 0, because
        // static fields outlive a scene load.
        EnemeyGun.finish = false;
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }
    public void restartclick()
    {
        EnemeyGun.finish = false;
        Time.timeScale = 1f;
        // Reloads the current scene after the same reset as the home button.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void resumebtnclick()
    {
        Time.timeScale = 1f;
        pausepanel.gameObject.SetActive(false);
        gameplaypanel.gameObject.SetActive(true);
    }
}
