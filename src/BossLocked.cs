/*
 * Swaps the race button image to the unlocked sprite once the saved level reaches five.
 */
using UnityEngine;
using UnityEngine.UI;
public class BossLocked : MonoBehaviour
{
    public Sprite Unlocked;
    public Image Race;
    void Start()
    {
        // A first run has no saved level, so it is stored as 1 and the race stays locked.
        if (!PlayerPrefs.HasKey("currentLevel") ) 
        {
              
             PlayerPrefs.SetInt("currentLevel",1);

        }

           var currentLevel = PlayerPrefs.GetInt("currentLevel") ;
           // Levels 5 and above unlock the race; below 5 the locked sprite is kept.
           if (currentLevel >= 5)
        {

            Race.sprite = Unlocked;
        }
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
