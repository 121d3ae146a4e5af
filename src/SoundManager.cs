using UnityEngine;

public class SoundManager : MonoBehaviour {
	public  AudioSource source;
	public AudioClip firesound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
