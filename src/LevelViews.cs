/*
 * Level-select menu. Start resets three mode keys to 0, so only the mode clicked afterward is
 * nonzero. Each button stores its mode value (streetrace 1, tournment 2, bosslevel 5) and loads
 * build index 1, 2 or 3.
 */
using UnityEngine;

public class LevelViews : MonoBehaviour
{
    public GameObject[] SideImages;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("streetrace", 0);
        PlayerPrefs.SetInt("bosslevel", 0);
        PlayerPrefs.SetInt("tournment", 0);
    }

     /// <summary>
     /// Hides every side image, then shows the one at index, which must be inside the array.
     /// </summary>
     public void LevelViewSlelection(int index)
    {
        foreach (var item in SideImages)
        {
            item.SetActive(false);
        }
        SideImages[index].SetActive(true);
    }
    
    public void streetraceclick()
    {
        // The key is set before the scene load, so the next scene reads the new value.
        PlayerPrefs.SetInt("streetrace", 1);
        Application.LoadLevel(1);
    }
    public void tournmentraceclick()
    {
        PlayerPrefs.SetInt("tournment", 2);
        Application.LoadLevel(2);
        Debug.Log(PlayerPrefs.GetInt("tournment"));
    }
    public void bossraceclick()
    {
        PlayerPrefs.SetInt("bosslevel", 5);
        Application.LoadLevel(3);
    }
}
