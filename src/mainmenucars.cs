/*
 * Runs the main-menu car browser. Next and back step count between 0 and 2, show only that car and
 * its matching spec panel, and swap buy and equip depending on whether count equals the carslt
 * key, which Start resets to 0. Equip writes count to selectcar, the key carmove reads when a
 * match starts. The weapon button toggles wpnclk, and Update slides gunspanel along x toward 0
 * when wpnclk is set and toward -1250 when it is not.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenucars : MonoBehaviour {

    public GameObject mainpanel; // mainpanel 
    public GameObject carspanels; // car panel
    public GameObject carsandpoint; // both car and weabobs menu at left

    public GameObject[] cars;
    public GameObject[] carspex; // param of cars 
    public RectTransform gunspanel;

    public bool nextmove;
    public int count;
    public Button equip, buy, weaponbtn;

    public bool wpnclk;
	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("carslt",0);

    }
	
	// Update is called once per frame
	void Update () {

        if(wpnclk)
        {
            // Each frame covers Time.deltaTime*5 of the remaining distance. At 60 fps, starting
            // from -1250, the first frame moves the panel to about -1146, easing in rather than
            // arriving in a fixed time.
            gunspanel.localPosition = new Vector3(Mathf.Lerp(gunspanel.transform.localPosition.x, 0, Time.deltaTime * 5), gunspanel.transform.localPosition.y, 0);
        }
        if(!wpnclk)
        {
            gunspanel.localPosition = new Vector3(Mathf.Lerp(gunspanel.transform.localPosition.x, -1250, Time.deltaTime * 5), gunspanel.transform.localPosition.y, 0);
        }
	}

    // back click for the menu at left 
    public void backclick()
    {
        carsandpoint.gameObject.SetActive(true);
        mainpanel.gameObject.SetActive(true);
        carspanels.gameObject.SetActive(false);
    }

    // for next path of cars
    public void nextclick()
    {
        
        // Keeps count at 2 at the end of the list, so pressing next again only refreshes the view.
        if (count < 2)
        {
            count++;
        }
        else
        {
            count = 2;
        }


        // Equip shows only for the car stored under carslt. Since Start sets that key to 0, this
        // means car 0 until something else writes it.
        if (PlayerPrefs.GetInt("carslt") == count)
        {
            equip.gameObject.SetActive(true);
            buy.gameObject.SetActive(false);
        }
        else
        {
            buy.gameObject.SetActive(true);
            equip.gameObject.SetActive(false);
        }
       
        // carspex is indexed alongside cars, so it needs at least as many entries, with each spec
        // panel at the same index as its car.
        for (int i = 0; i < cars.Length; i++ )
        {
            if (i == count)
            {
                cars[count].gameObject.SetActive(true);
                carspex[count].gameObject.SetActive(true);
            }
            else
            {
                cars[i].gameObject.SetActive(false);
                carspex[i].gameObject.SetActive(false);
            }
        }

       
    }

    // for back path of cars  
    public void backbuttonclick()
    {
        // Floor of 0, mirroring the cap of 2 in nextclick.
        if (count > 0)
        {
            count--;
        }
        else
        {
            count = 0;
        }

        if (PlayerPrefs.GetInt("carslt") == count)
        {
            equip.gameObject.SetActive(true);
            buy.gameObject.SetActive(false);
        }
        else
        {
            buy.gameObject.SetActive(true);
            equip.gameObject.SetActive(false);
        }


        for (int i = 0; i < cars.Length; i++)
        {
            if (i == count)
            {
                cars[count].gameObject.SetActive(true);
                carspex[count].gameObject.SetActive(true);
            }
            else
            {
                cars[i].gameObject.SetActive(false);
                carspex[i].gameObject.SetActive(false);
            }
        }

    }


    public void slectbtnclick()
    {
        carspanels.gameObject.SetActive(false);
        mainpanel.gameObject.SetActive(true);
    }

    public void equipclick()
    {
        Debug.Log("you purchase the car");
        // Stores only the index. carslt is left unchanged, so this menu's buy/equip comparison is
        // not affected.
        PlayerPrefs.SetInt("selectcar", count);
    }

    public void buybtnclick()
    {
        Debug.Log("Money kam hai betay panga nahe kar");
    }

    public void weaponbtnclick()
    {
        // Each press flips the flag, and Update starts sliding the gun panel the other way on the
        // next frame.
        wpnclk = !wpnclk;
    }
}
