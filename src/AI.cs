/*
 * Component holding car, spawn point, speed, timer and flag fields for other components or the
 * Inspector to set; its own only behaviour is setting timer to zero when it starts.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
    public GameObject aicar;
    public GameObject gnt;
    public Transform genratepoint;
    public bool genrate;
    public bool tme;
    public float speed;
    public float timer;
    public int check;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

   
    

}
