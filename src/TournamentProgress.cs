/*
 * Marks tournament progress on a row of button images. Each level before the stored currentLevel
 * gets the played sprite and the current one gets the current sprite. When the key is missing,
 * level 1 is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentProgress : MonoBehaviour {

    public Image[] progressBtn;
    public Sprite played, current;

	// Use this for initialization
	void Start ()
    {
        if(!PlayerPrefs.HasKey("currentLevel"))
            PlayerPrefs.SetInt("currentLevel", 1);

        int currentLvl = PlayerPrefs.GetInt("currentLevel");
        Debug.Log(PlayerPrefs.GetInt("currentLevel"));
        for (int i = 0; i < currentLvl - 1; i++)  // 2-1 = 1
        {
            progressBtn[i].sprite = played;
        }

        // Levels are 1-based and the array is 0-based: currentLevel 3 marks indices 0 and 1 played
        // and index 2 current.
        progressBtn[currentLvl-1].sprite = current; //0, 1, 2 // 3-1 = 2 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
}
