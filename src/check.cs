/*
 * When something enters this trigger, spawns a copy of current 20 units ahead of the parent on z
 * at height 0.1 and destroys it five seconds later.
 */
using UnityEngine;

public class check : MonoBehaviour {
    public GameObject current;
    int get;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        GameObject objct = Instantiate(current, new Vector3(transform.parent.position.x, 0.1f, transform.parent.position.z + 20f), Quaternion.identity);

        Destroy(objct, 5f);
    }
}
