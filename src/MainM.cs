/*
 * Runs the main menu: it swaps the main, exit and settings panels, toggles background music, opens
 * external pages and quits. Each button handler only shows and hides panels or calls an
 * Application method. isSound always starts true, so the sound button's sprite and the music
 * object follow the toggle from that state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainM : MonoBehaviour {

    public bool isSound;
    public Button soundbtn;
    public Sprite soundoff;
    public Sprite soundon;
    public AudioSource bgmusic;

    public GameObject mainpanel;
    public GameObject exitpanel;
    public GameObject settingpanel;
    // Use this for initialization
    void Start () {

        isSound = true;
    }
	
	// Update is called once per frame
	void Update () {
	// GetKey is true on every frame the key is held, so the exit panel keeps being shown while
	// Escape is down.
	if(Input.GetKey(KeyCode.Escape))
        {
            mainpanel.gameObject.SetActive(false);
            exitpanel.gameObject.SetActive(true);
        }
	}
    public void soundbtnclick()
    {
        Debug.Log("sound btn click");
        // Flips the flag first, then shows the matching sprite and activates or deactivates the
        // music object.
        isSound = !isSound;

        if (isSound)
        {
            soundbtn.transform.GetComponent<Image>().sprite = soundon;
            bgmusic.gameObject.SetActive(true);
        }
        if (!isSound)
        {
            soundbtn.transform.GetComponent<Image>().sprite = soundoff;
            bgmusic.gameObject.SetActive(false);
        }
    }
    public void ratebtnclick()
    {
        // Opens the game's store page.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racegame&hl=en");
        Debug.Log("rate btn click");
    }
    public void sharebtnclick()
    {
        // Opens the same store page as the rate button.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racegame&hl=en");
        Debug.Log("share btn click");
    }
    public void escapebtnclick()
    {
        Debug.Log("escape click");
        mainpanel.gameObject.SetActive(false);
        exitpanel.gameObject.SetActive(true);
    }
    public void yesclick()
    {
        Debug.Log("yes click");
        // Application.Quit does nothing in the editor.
        Application.Quit();
    }
    public void noclick()
    {
        
        exitpanel.gameObject.SetActive(false);
        mainpanel.gameObject.SetActive(true);
    }
    public void settingbtnclick()
    {
        Debug.Log("setting btn click");
        mainpanel.gameObject.SetActive(false);
        settingpanel.gameObject.SetActive(true);

    }
    public void okclick()
    {
        settingpanel.gameObject.SetActive(false);
        mainpanel.gameObject.SetActive(true);
    }
    public void facebookbtnclick()
    {
        Application.OpenURL("https://www.facebook.com/");
    }
    public void twiterbtnclick()
    {
        Application.OpenURL("https://twitter.com");
    }
}
