using UnityEngine;

/// <summary>
/// Shows one gun and one rocket model by index in the weapon options view and hides the rest. count
/// tallies every switch of either kind. Start shows gun 0.
/// </summary>
public class weaponsoptns : MonoBehaviour {


    public GameObject[] gunsarray;
    public GameObject[] rocketarray; 
    public Transform camerapoint, lookatpoint;   
    public static bool istrue;
    public int count;
    
    
	// Use this for initialization
	void Start () {
        activegun(0);
	}

    public void activegun(int index)
    {
        // Incremented on every call, including the one from Start, so count is 1 after startup
        // even with no user action.
        count++;

        for(int i = 0; i<gunsarray.Length; i++)
        {
            if(index == i)
            {
                gunsarray[i].transform.gameObject.SetActive(true);
            }
            else
            {
                gunsarray[i].transform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same single-visible rule as activegun, applied to rocketarray, and it also increments the
    /// shared count.
    /// </summary>
    public void activerockt(int index)
    {
        count++;
        for(int i = 0; i < rocketarray.Length; i++)
        {
            if(index == i)
            {
                rocketarray[i].gameObject.SetActive(true);
            }
            else
            {
                rocketarray[i].gameObject.SetActive(false);
            }
        }
    }
    // Update is called once per frame
    void Update () {
        if(istrue)
        {
        }
	}
}
