using UnityEngine;

/// <summary>
/// Recycles road pieces. Entering the trigger picks a random piece from nextgenrated, never index 0
/// and never the same index as the last pick. That piece is enabled and placed 98 units ahead of
/// pechlyroad on z. Leaving the trigger makes the piece the new reference and hides the previous
/// one.
/// </summary>
public class testroad : MonoBehaviour {

    public GameObject previous,pechlyroad;
    public GameObject[] nextgenrated;
    /// <summary>
    /// lastpick starts at 10, so the first pick is unrestricted unless the array has more than ten
    /// entries.
    /// </summary>
    int pick, lastpick = 10;

    
	// Use this for initialization
	void Start ()
    {
            
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    void OnTriggerEnter(Collider col)
    {
        do
        {
            // The integer Random.Range excludes its upper bound, so picks run from 1 to Length-1.
            // The array needs at least three entries so that two indices are available and the
            // repeat check can move on.
            pick = Random.Range(1, nextgenrated.Length);

        } while (lastpick == pick);

        lastpick = pick;

        nextgenrated[pick].transform.gameObject.SetActive(true);
        nextgenrated[pick].transform.position = new Vector3(pechlyroad.transform.position.x, pechlyroad.transform.position.y, pechlyroad.transform.position.z + 98);
    }

    void OnTriggerExit(Collider col)
    {
        // Uses pick from the most recent trigger entry, so each exit should follow its own entry.
        pechlyroad = nextgenrated[pick];
        previous.transform.gameObject.SetActive(false);
        previous = nextgenrated[pick];

    }
    void OnCollisionEnter(Collision other)
    {
        Debug.Log( other.transform.name);
    }
}
