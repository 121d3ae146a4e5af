/*
 * Handles buying guns with coins, equipping one of three, and showing the equipped gun on the
 * current car. Each entry of guns has a lock overlay as child 0. "gunlock" stores how many guns,
 * counted from the first, are unlocked, and "selectgun" stores the equipped index. gunpoints holds
 * the two gun mounts of the car that Levellock.count points at, and child g of each mount is the
 * model of gun g. Buying only unlocks a gun and shows its equip button; a second click on the
 * unlocked gun equips it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectgunS : MonoBehaviour {
    public GameObject[] cars;
    
    public int GunSlt;
    public GameObject[] gunpoints;
		public GameObject[] guns;
	public int CoinScore;
	public int[] prise;
	public Text gunscore;
	public Button[] equip;
	public Button[] equipped;
	public Text gun1text;
	public Text gun2text;
		public bool gun1unlock,gun2unlock;
	public Image[] locks;
	// Use this for initialization
		void Start () {
		// The Inspector value of GunSlt becomes the equipped gun only on first run; CoinScore
		// seeds "coinscore" below in the same way.
		if(!PlayerPrefs.HasKey("selectgun")){
			PlayerPrefs.SetInt("selectgun",GunSlt);
		}
		if(!PlayerPrefs.HasKey("gunlock")){
			PlayerPrefs.SetInt("gunlock",1);
		}
			// Hides the lock overlay of the first gunlock guns, so a value of 3 unlocks guns 0, 1
			// and 2.
			for(int i=0;i<PlayerPrefs.GetInt("gunlock");i++){
			guns[i].transform.GetChild(0).gameObject.SetActive(false);
			}

		if(!PlayerPrefs.HasKey("coinscore")){
			PlayerPrefs.SetInt("coinscore",CoinScore);
		}
		CoinScore=PlayerPrefs.GetInt("coinscore");
		for (int g = 0; g < 3; g++) {
			// If any gun is still locked, both price labels are shown; each unlocked gun gets an
			// equip button.
			if(guns[g].transform.GetChild (0).transform.gameObject.activeInHierarchy){

				gun1text.gameObject.SetActive(true);
				gun2text.gameObject.SetActive(true);
			}
			if(!guns[g].transform.GetChild (0).transform.gameObject.activeInHierarchy){
				equip[g].gameObject.SetActive(true);
			}

		}

        for (int i = 0; i < 2; i++)
        {
            gunpoints[i] = cars[FindObjectOfType<Levellock>().count].transform.GetChild(0).transform.GetChild(i).transform.gameObject;

        }
        // The equipped gun shows its equipped button instead of equip, and the other unlocked guns
        // show equip.
        for (int i = 0; i < 3; i++)
        {
				int selectg=PlayerPrefs.GetInt("selectgun");
				if(i==selectg){
					equipped[selectg].gameObject.SetActive(true);
					equip[selectg].gameObject.SetActive(false);
				}
				else if(!guns[i].transform.GetChild(0).transform.gameObject.activeInHierarchy){
					equipped[i].gameObject.SetActive(false);
					equip[i].gameObject.SetActive(true);
				}

        }
		// Only the model of the equipped gun is active on both mounts.
		for (int g = 0; g < 3; g++) {
			int selectg=PlayerPrefs.GetInt("selectgun");
			if(g==selectg){
				gunpoints[0].transform.GetChild (selectg).gameObject.SetActive (true);
				gunpoints[1].transform.GetChild (selectg).gameObject.SetActive (true);
			}
			else{
				gunpoints[0].transform.GetChild (g).gameObject.SetActive (false);
				gunpoints[1].transform.GetChild (g).gameObject.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		gunscore.text = CoinScore.ToString ();
	}
	public void gunselectclik(int index){
		// The mounts are fetched again on each click because the car on show may have changed
		// since Start.
		for (int i = 0; i < 2; i++) {
			gunpoints[i] = cars[FindObjectOfType<Levellock>().count].transform.GetChild(0).transform.GetChild(i).transform.gameObject;

		}
		// Gun 0 has no price and is equipped at once.
		if(index<1){
			Debug.Log ("inside");
				for (int i = 0; i < 3; i++) {
					if (i == index) {
						GunSlt = index;
						PlayerPrefs.SetInt ("selectgun", GunSlt);
						equipped [index].gameObject.SetActive (true);

						equip [index].gameObject.SetActive (false);
					} else if (!guns [i].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
						equipped [i].gameObject.SetActive (false);

						equip [i].gameObject.SetActive (true);
					}

				}
				for (int i = 0; i < 3; i++) {
					int selectg=PlayerPrefs.GetInt("selectgun");
					Debug.Log (selectg);
					if(i==selectg){
						gunpoints[0].transform.GetChild (selectg).gameObject.SetActive (true);
						gunpoints[1].transform.GetChild (selectg).gameObject.SetActive (true);
					}
					else{
						gunpoints[0].transform.GetChild (i).gameObject.SetActive (false);
						gunpoints[1].transform.GetChild (i).gameObject.SetActive (false);
					}
				}


			}
			else if(index==1){
				if (guns [index].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
					
					// The purchase needs coins of at least the price; 500 coins against a price of
					// 300 leave 200, which is saved at once.
					if (CoinScore >= prise [index]&&guns[index].transform.GetChild(0).gameObject.activeInHierarchy) {
						guns [index].transform.GetChild (0).gameObject.SetActive (false);
						CoinScore -= prise [index];
						PlayerPrefs.SetInt ("coinscore", CoinScore);
						gun1unlock = true;

						// The later write of 2 is the value that stays, so the next Start unlocks
						// guns 0 and 1.
						PlayerPrefs.SetInt("gunlock",index);

						PlayerPrefs.SetInt("gunlock",2);

						gun1text.gameObject.SetActive(false);
						// Only this gun's equip button is shown; the gun is not equipped until it
						// is clicked again.
						for (int i = 0; i < 3; i++) {
							if (i == index) {
								equip [index].gameObject.SetActive (true);
							} 
							else {
							}

						}



					}


				} else if (index == 1 && !guns [index].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
					// Gun 1 is already unlocked here: it is equipped, the buttons of the other
					// unlocked guns are reset, and then only its model is shown.
					for (int i = 0; i < 3; i++) {
						if (i == index) {
							GunSlt = index;
							PlayerPrefs.SetInt ("selectgun", GunSlt);
							equipped [index].gameObject.SetActive (true);
						} else if (!guns [i].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
							equipped [i].gameObject.SetActive (false);

							equip [i].gameObject.SetActive (true);
						}

					}
					for (int i = 0; i < 3; i++) {
						int selectg=PlayerPrefs.GetInt("selectgun");
						if(i==selectg){
							gunpoints[0].transform.GetChild (selectg).gameObject.SetActive (true);
							gunpoints[1].transform.GetChild (selectg).gameObject.SetActive (true);
						}
						else{
							gunpoints[0].transform.GetChild (i).gameObject.SetActive (false);
							gunpoints[1].transform.GetChild (i).gameObject.SetActive (false);
						}
					}
		
				}


			}
		if(index==2){
			if (guns [index].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
				
				if (CoinScore >= prise [index]&&guns[index].transform.GetChild(0).gameObject.activeInHierarchy) {
					guns [index].transform.GetChild (0).gameObject.SetActive (false);
					CoinScore -= prise [index];
					PlayerPrefs.SetInt ("coinscore", CoinScore);

					gun2unlock = true;
					// Storing 3 means the next Start unlocks guns 0 to 2, gun 1 included.
					PlayerPrefs.SetInt("gunlock",3);
					gun2text.gameObject.SetActive(false);
					for (int i = 0; i < 3; i++) {
						if (i == index) {
							equip [index].gameObject.SetActive (true);
						} 
						else {
						}

					}


				}

			} else if (index == 2 && !guns [index].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
				for (int i = 0; i < 3; i++) {
					if (i == index) {
						GunSlt = index;
						PlayerPrefs.SetInt ("selectgun", GunSlt);
						// Equipping gun 2 also rewrites the unlock count as 3.
						PlayerPrefs.SetInt("gunlock",index+1);
						equipped [index].gameObject.SetActive (true);
					} else if (!guns [i].transform.GetChild (0).transform.gameObject.activeInHierarchy) {
						equipped [i].gameObject.SetActive (false);

						equip [i].gameObject.SetActive (true);
					}

				}
				for (int i = 0; i < 3; i++) {
					int selectg=PlayerPrefs.GetInt("selectgun");
					if(i==selectg){
						gunpoints[0].transform.GetChild (selectg).gameObject.SetActive (true);
						gunpoints[1].transform.GetChild (selectg).gameObject.SetActive (true);
					}
					else{
						gunpoints[0].transform.GetChild (i).gameObject.SetActive (false);
						gunpoints[1].transform.GetChild (i).gameObject.SetActive (false);
					}
				}

			}


		}

	}
}
