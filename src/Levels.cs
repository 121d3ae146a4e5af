using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour {
	public Text cointext;
	public Text diamondtext;
	// Use this for initialization
	void Start () {
		cointext.text = PlayerPrefs.GetInt ("coinscore").ToString();
		diamondtext.text = PlayerPrefs.GetInt ("diamondscore").ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
