/*
 * Garage-screen weapon picker. Update keeps only the carsarray entry at the saved "selectcar"
 * index active. selectGun finds the selected car's two mounts and makes each show the chosen gun
 * through weaponsoptns.activegun. The choice is saved only when buy is true. selectrockt saves its
 * index at once and forwards it to every rocket mount.
 */
using UnityEngine;
using UnityEngine.UI;
public class GunsSelection : MonoBehaviour
{
    /// <summary>
    /// Refilled on each selectGun call. Only slots 0 and 1 are written, but the foreach visits the
    /// whole array.
    /// </summary>
    public weaponsoptns[] Gunpoints;

    public weaponsoptns[] rocketpoints;
    public Transform[] carsarray;
    public weaponsoptns[] gun1point;
    public weaponsoptns[] gun2point;
    public weaponsoptns[] gun3point;
    /// <summary>
    /// When false, selectGun only previews the gun without saving it.
    /// </summary>
    public bool buy;
    public int count;
    public void selectGun(int index)
    {
        int selectedcar = PlayerPrefs.GetInt("selectcar");

      
        for (int i = 0; i < 2; i++)
        {
            // Mounts are the first two children of the car's child(0), each carrying a
            // weaponsoptns component.
            Gunpoints[i] = carsarray[selectedcar].transform.GetChild(0).transform.GetChild(i).transform.gameObject.GetComponent<weaponsoptns>();
        }
        foreach (var item in Gunpoints)
        {
            item.activegun(index);
        }
        if (buy)
        {
            PlayerPrefs.SetInt("selectgun", index);
        }
    }
    public void selectrockt(int index)
    {
        // Saved before the mounts update, with no buy check.
        PlayerPrefs.SetInt("selectrocket", index);
        Debug.Log(PlayerPrefs.GetInt("selectrocket"));
        foreach (var item in rocketpoints)
        {
            item.activerockt(index);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so a change to "selectcar" made elsewhere shows up on the next frame.
        int selectedcar = PlayerPrefs.GetInt("selectcar");
        for (int i = 0;i<carsarray.Length;i++)
        {
            if (selectedcar==i)
            {
                carsarray[selectedcar].gameObject.SetActive(true);
            }
            else
            {
                carsarray[i].gameObject.SetActive(false);
            }
        }
    }
}
