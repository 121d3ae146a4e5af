/*
 * Runs the car-selection and level-selection menus. Car lock state is kept in the "carslock"
 * preference as a comma-separated string of 0 (unlocked) and 1 (locked), one entry per car. Start
 * mirrors that string onto each carslock entry by hiding child 0, the lock overlay, and later code
 * reads the overlay's active state rather than the string. The shared index count picks the car on
 * show; the next and back handlers move it, store it as "selectcar" and repoint
 * SelectgunS.gunpoints at the new car, and vechicleclick spends diamonds to unlock it. Choosing a
 * level sets selectedlevel, which loadselectedlevel hands to LoadingScreen through a static field.
 */
using UnityEngine;
using UnityEngine.UI;
public class Levellock : MonoBehaviour
{
    public Text carscore;
    public int diamondScore;
    public GameObject[] cars;
    public GameObject[] carslock;
    public GameObject[] carsspecix;
    /// <summary>
    /// Index of the car on show, kept in 0..3 by nextclick and backbuttonclick, and also read by
    /// SelectgunS to find that car's gun mounts.
    /// </summary>
    public int count;
    public string[] splitstring;
	public Text locktext;
    public int[] carprices;
	public GameObject selectionpanel, levelpanel;
	public Button nextlevelbtn, levelnext;
	public int selectedlevel;
    // Use this for initialization
    void Start()
    {

        if (!PlayerPrefs.HasKey("carslock"))
        {
            // On first run only car 0 starts unlocked.
            PlayerPrefs.SetString("carslock", "0,1,1,1");
        }
        // Splitting on ',' turns "0,1,1,1" into four entries, and entry i drives carslock[i].
        splitstring= PlayerPrefs.GetString("carslock").Split(","[0]);

        for (int i = 0; i < splitstring.Length; i++)
        {
            if (splitstring[i] == "0")
            {
                carslock[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
            }
        }

        // The Inspector value of diamondScore seeds the stored balance only when none exists;
        // after that the stored value wins.
        if (!PlayerPrefs.HasKey("diamondscore"))
        {
            PlayerPrefs.SetInt("diamondscore", diamondScore);
        }
        diamondScore = PlayerPrefs.GetInt("diamondscore");
    }
    // Update is called once per frame
    void Update()
    {
        carscore.text = diamondScore.ToString();
        // The next button is usable only while the shown car's lock overlay is hidden, that is,
        // while the car is unlocked.
        if (carslock[count].transform.GetChild(0).transform.gameObject.activeInHierarchy)
        {
            nextlevelbtn.GetComponent<Button>().enabled = false;
        }
        if (!carslock[count].transform.GetChild(0).transform.gameObject.activeInHierarchy)
        {
            nextlevelbtn.GetComponent<Button>().enabled = true;
        }
		// Zero means no level has been chosen: classicclk sets the value and levelbackbtn resets
		// it.
		if (selectedlevel < 1)
        {
			levelnext.GetComponent<Button> ().enabled = false;
		}
		else
        {
			levelnext.GetComponent<Button> ().enabled = true;
		}
    }
    public void nextclick()
    {
        locktext.gameObject.SetActive(false);
        // Clamps at 3, the last of four cars, so further clicks keep showing the last car.
        if (count < 3)
        {
            count += 1;
        }
        else
        {
            count = 3;
        }
        PlayerPrefs.SetInt("selectcar", count);
        for (int i = 0; i < 2; i++)
        {
            // Children 0 and 1 of the car's child 0 are its two gun mounts; rebinding them makes
            // gun changes apply to the car now shown.
            FindObjectOfType<SelectgunS>().gunpoints[i] = cars[count].transform.GetChild(0).transform.GetChild(i).transform.gameObject;

        }
        for (int i = 0; i < cars.Length; i++)
        {
            if (i == count)
            {
                cars[count].gameObject.SetActive(true);
                
                carslock[count].gameObject.SetActive(true);
                carsspecix[count].gameObject.SetActive(true);
            }
            else
            {
                cars[i].gameObject.SetActive(false);
                carslock[i].gameObject.SetActive(false);
                carsspecix[i].gameObject.SetActive(false);
            }

        }
    }
    public void backbuttonclick()
    {
        locktext.gameObject.SetActive(false);
        if (count > 0)
        {
            count -= 1;
        }
        else
        {
            count = 0;
        }
        PlayerPrefs.SetInt("selectcar", count);
        for (int i = 0; i < 2; i++)
        {
            FindObjectOfType<SelectgunS>().gunpoints[i] = cars[count].transform.GetChild(0).transform.GetChild(i).transform.gameObject;

        }
        for (int i = 0; i < cars.Length; i++)
        {
            if (i == count)
            {
                cars[count].gameObject.SetActive(true);
              
                carslock[count].gameObject.SetActive(true);
                carsspecix[count].gameObject.SetActive(true);
            }
            else
            {
                cars[i].gameObject.SetActive(false);
                carslock[i].gameObject.SetActive(false);
                carsspecix[i].gameObject.SetActive(false);
            }
        }
    }
	public void levelbtnclik(){
		selectionpanel.gameObject.SetActive (false);
		levelpanel.gameObject.SetActive (true);
	
	}
    public void vechicleclick()
    {
        Debug.Log("click");
		// Buying applies only to a car still showing its lock, and car 0 has no purchase branch.
		if (carslock[count].transform.GetChild(0).gameObject.activeInHierarchy)
        { 
            if (count == 1)
            {
                if (diamondScore >= carprices[count])
                {

                    diamondScore -= carprices[count];
                    PlayerPrefs.SetInt("diamondscore", diamondScore);
                    Debug.Log(PlayerPrefs.GetInt("diamondscore"));
                    carslock[count].transform.GetChild(0).gameObject.SetActive(false);
                    // Writes a fixed string that marks every car up to and including this one as
                    // unlocked, so buying car 1 stores "0,0,1,1".
                    PlayerPrefs.SetString("carslock", "0,0,1,1");
                    PlayerPrefs.SetInt("whocar",count);
                    Debug.Log(PlayerPrefs.GetInt("whocar"));
                }
            }

       
        
        if (count == 2)
        {
            if (diamondScore >= carprices[count])
            {

                diamondScore -= carprices[count];
                PlayerPrefs.SetInt("diamondscore", diamondScore);
                Debug.Log(PlayerPrefs.GetInt("diamondscore"));
                carslock[count].transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetString("carslock", "0,0,0,1");
                        PlayerPrefs.SetInt("whocar", count);
                splitstring = PlayerPrefs.GetString("carslock").Split(","[0]);

                }
            }
               
       
        if (count == 3)
        {
            if (diamondScore >= carprices[count])
            {

                diamondScore -= carprices[count];
                PlayerPrefs.SetInt("diamondscore", diamondScore);
                Debug.Log(PlayerPrefs.GetInt("diamondscore"));
                carslock[count].transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetString("carslock", "0,0,0,0");
                PlayerPrefs.SetInt("whocar", count);
                splitstring = PlayerPrefs.GetString("carslock").Split(","[0]);

            }
           
        }
    }
	
	}
	public void classicclk(int level){
		selectedlevel = level;
	}
    public void loadselectedlevel()
    {
		// The static field carries the level across the scene change, and LoadingScreen.Start
		// reads it.
		LoadingScreen.loadscenenum = selectedlevel;
		Application.LoadLevel ("loadingscence");
	}



	public void levelbackbtn()
    {
		selectedlevel = 0;
		levelpanel.gameObject.SetActive (false);
		selectionpanel.gameObject.SetActive (true);
	}
	

}
