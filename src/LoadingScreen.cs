/*
 * Shows a loading scene that loads the level named in loadscenenum in the background, slides two
 * images as it progresses and displays the stored coin and diamond totals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class LoadingScreen : MonoBehaviour {

	public Image img1,img2;
	private AsyncOperation ao;
	public static int loadscenenum=1;
	public Text Ctext, Dtext;
	// Use this for initialization
	void Start () {
		StartCoroutine (AsynchronousLoad (loadscenenum));

		int coins = PlayerPrefs.GetInt ("coinscore");
		int diamond = PlayerPrefs.GetInt ("diamondscore");
		Ctext.text = coins.ToString();
		Dtext.text = diamond.ToString();
	}
	IEnumerator AsynchronousLoad (int scenetoload){
		yield return null;
		//load screen
		ao=SceneManager.LoadSceneAsync(scenetoload);
		ao.allowSceneActivation = false;

		while(!ao.isDone){
			//[0,0.9]>[0,1]
			float progress = Mathf.Clamp01 (ao.progress/0.9f);
			// With activation off, progress stops at 0.9, hence the division by 0.9; at progress
			// 0.45 the images sit at y = 363 - 0.5*363 = 181.5.
			img1.rectTransform.localPosition=new Vector3(img1.transform.localPosition.x,363 - progress*363,0);
			img2.rectTransform.localPosition=new Vector3(img2.transform.localPosition.x,363 - progress*363,0);
			// Activation is allowed as soon as loading reaches 0.9, so the scene switches without
			// startBtn.
			if(ao.progress>=0.9f){
				ao.allowSceneActivation = true;
			}
			yield return null;
		}

	}
	public void startBtn(){
		ao.allowSceneActivation = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
