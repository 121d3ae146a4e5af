/*
 * Logs a message when the object's collider is clicked with the mouse.
 */
using UnityEngine;

public class whichcar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnMouseDown()
    {
        Debug.Log("click");
    }
}
