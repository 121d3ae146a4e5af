/*
 * Runs the weapon-selection menu. Next and previous buttons step an index through three guns or
 * three rockets. Only the matching model is shown, and the buy and equip buttons swap depending on
 * whether the index equals a stored PlayerPrefs slot. Start resets both slots to 0 each time the
 * component starts. Update eases the main camera toward wapsicamerarotation while the static
 * gunbackclick flag is set, and nothing in this class sets that flag. The remaining handlers
 * switch between the main, weapon, car and level panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selectguns : MonoBehaviour {

    public GameObject[] gunsarray; // array of guns   
    public GameObject[] rocketarray; // arary of rocket 
    
    public Button buy;// buy button
    public Button equip; // equip button 
    public Button rocketbuy; // rocket buy 
    public Button rocketequip;  // equip button 
   
    public GameObject mainpanel; // mainpanel 
    public GameObject weaponoptionpanel; // weapon options panel 
    public GameObject levelpanel; // leves panel 
    public GameObject gunpanel; // gun panel 
    public GameObject rocketpanel; // rockeet panel 
    public Transform gunposition; // gun settings in wapsi menu  
    public GameObject carpanels; // car purchase panel 
    public GameObject carandguns; // car and gun panel   
    public GameObject wapsicamerarotation;
    /// <summary>
    /// Static, so one value is shared by every instance and can be read or set without a reference
    /// to this component.
    /// </summary>
    public static bool gunbackclick;
    public float speed;


    public int guncount; // gun count
    public int rocketcount; // rocket coount

    public GameObject primarypanel;

    public GameObject specialpanel;
    
    public Button primary;
    public Sprite primaryhover;
    
    public Button special;
    public Sprite specialhover;
    
    public Sprite normalprimary;
    public Sprite SSSspecial;
    // Use this for initialization
    void Start()
    {
        // Overwrites any stored value on every start, so the equip button matches only index 0
        // unless other code writes these keys afterwards.
        PlayerPrefs.SetInt("gnslt",0);// playerpref guns check 
        PlayerPrefs.SetInt("rcktslt",0); // player pref for rockets check
    }

    // Update is called once per frame
    void Update()
    {
        if (gunbackclick)
        {
            // Each axis covers Time.deltaTime*2 of the remaining gap per frame. At 60 fps that is
            // about 3.3%, so a 10-unit gap shrinks to about 9.67 after one frame and approaches
            // the target without landing on it exactly.
            Camera.main.transform.position = new Vector3(Mathf.Lerp(Camera.main.transform.position.x, wapsicamerarotation.transform.position.x, Time.deltaTime * 2), Mathf.Lerp(Camera.main.transform.position.y, wapsicamerarotation.transform.position.y, Time.deltaTime * 2), Mathf.Lerp(Camera.main.transform.position.z, wapsicamerarotation.transform.position.z, Time.deltaTime * 2));
            Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, wapsicamerarotation.transform.rotation, Time.deltaTime * 2);
        }
    }

    // for getting next gun



    public void nextbtnclick()
    {

        // Caps the index at 2. Pressing next at 2 keeps it at 2 and only refreshes the buttons and
        // models.
        if (guncount < 2)
        {
            guncount++;
        }

        // Equip appears only when the viewed gun is the one stored under "gnslt". Any other index
        // offers buy.
        if (PlayerPrefs.GetInt("gnslt") == guncount)

        {
            equip.gameObject.SetActive(true);
            buy.gameObject.SetActive(false);
        }
        else
        {
            buy.gameObject.SetActive(true);
            equip.gameObject.SetActive(false);
        }
        // playerpref ki baad new gun opnes


        for (int i = 0; i < gunsarray.Length; i++)
        {
            if (guncount == i)
            {
                gunsarray[i].gameObject.SetActive(true);
                // FindObjectOfType searches the scene on every call and passes the new index to
                // whichever GunsSelection it returns.
                FindObjectOfType<GunsSelection>().selectGun(guncount);
            }
            else
            {
                gunsarray[i].gameObject.SetActive(false);
            }
        }
    }

    // getting previous gun

    public void pechybtnclick()
    {

        // Floor of 0, mirroring the cap of 2 in nextbtnclick.
        if (guncount > 0)
        {
            guncount--;

        }

        if (PlayerPrefs.GetInt("gnslt") == guncount)

        {
            equip.gameObject.SetActive(true);
            buy.gameObject.SetActive(false);
        }
        else
        {
            buy.gameObject.SetActive(true);
            equip.gameObject.SetActive(false);
        }

        // playerpref ki witha pechy gun opnes

        for (int i = 0; i < gunsarray.Length; i++)
        {
            if (guncount == i)
            {
                gunsarray[i].gameObject.SetActive(true);
                FindObjectOfType<GunsSelection>().selectGun(guncount);
            }
            else
            {
                gunsarray[i].gameObject.SetActive(false);
            }
        }
    }



    public void rocketnextbtn()
    {
        if (rocketcount < 2)
        {
            rocketcount++;
        }

        // Same buy/equip rule as the guns, compared against the "rcktslt" key.
        if (PlayerPrefs.GetInt("rcktslt") == rocketcount)
        {
            rocketequip.gameObject.SetActive(true);
            rocketbuy.gameObject.SetActive(false);
        }
        else
        {
            rocketbuy.gameObject.SetActive(true);
            rocketequip.gameObject.SetActive(false);
        }

        for (int i = 0; i < rocketarray.Length; i++)
        {
            if (rocketcount == i)
            {
                rocketarray[i].gameObject.SetActive(true);
                FindObjectOfType<GunsSelection>().selectrockt(rocketcount);
            }
            else
            {
                rocketarray[i].gameObject.SetActive(false);
            }


        }
    }


    public void rocketpechybtn()
    {
        if (rocketcount > 0)
        {
            rocketcount--;
        }

        if (PlayerPrefs.GetInt("rcktslt") == rocketcount)
        {
            rocketequip.gameObject.SetActive(true);
            rocketbuy.gameObject.SetActive(false);
        }
        else
        {
            rocketbuy.gameObject.SetActive(true);
            rocketequip.gameObject.SetActive(false);

        }
        for (int i = 0; i < rocketarray.Length; i++)
        {
            if (rocketcount == i)
            {
                rocketarray[i].gameObject.SetActive(true);
                FindObjectOfType<GunsSelection>().selectrockt(rocketcount);
            }
            else
            {
                rocketarray[i].gameObject.SetActive(false);
            }


        }
    }

    /// <summary>
    /// Hides the main panel and opens the car-and-guns view with the gun panel.
    /// </summary>
    public void weaponsclick()
    {
        Debug.Log("click");
        mainpanel.gameObject.SetActive(false);
        carandguns.gameObject.SetActive(true);
        gunpanel.gameObject.SetActive(true);
        
    }

    public void carbtnclick()
    {
        carandguns.gameObject.SetActive(false);
        mainpanel.gameObject.SetActive(false);
        carpanels.gameObject.SetActive(true);
    }

    public void startbtnclick()
    {
        mainpanel.gameObject.SetActive(false);
        levelpanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only switches panels back to the main view. Nothing here stores which gun is being viewed.
    /// </summary>
    public void equipclick()
    {



        gunpanel.gameObject.SetActive(false);
        mainpanel.gameObject.SetActive(true);
        carandguns.gameObject.SetActive(false);
        

    }

    /// <summary>
    /// Primary and special tabs are kept mutually exclusive: opening one hides the other.
    /// </summary>
    public void primaryclick()
    {
        primarypanel.gameObject.SetActive(true);
        specialpanel.gameObject.SetActive(false);
        
    }

    public void specialclick()
    {
        specialpanel.gameObject.SetActive(true);
        primarypanel.gameObject.SetActive(false);
        
    }
}
