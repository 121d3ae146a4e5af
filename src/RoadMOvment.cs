/*
 * Scrolls the road toward the player and sets the player car's movement from a three-way state.
 * Each frame every road patch moves back along local z by maxspeed times the smoothed frame time.
 * Each patch is also written into the matching slot of CARCONTROLL.roadpatches, so that array must
 * be at least as long as RoadPatches. setRace picks the state from a control value. mouseup locks
 * the player car to x-only movement and restores cruising speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoadMOvment : MonoBehaviour {


    public enum State { Race, brake, nutral };

    public State CurrentState;

    public Text speedtext, Carspeed;
   
    public float maxspeed;
    public Transform[] RoadPatches;
    public int indextomove;
    public GameObject ECar;
    public float t;
    public bool colide;
    public float timer;
    public bool nextgenrate;
    public Transform[] genratepatches;
    public GameObject pcar;
    public bool move;
    public bool rukja;
	// Use this for initialization
	void Start () {

        indextomove = RoadPatches.Length - 1;
        // The player car is found by tag once; every later access goes through this reference.
        pcar = GameObject.FindWithTag("player");
       
        
	}
	
	// Update is called once per frame
	void Update () {
       
        // After a collision, maxspeed returns to 80 once more than 2 s have passed.
        if (colide)
        {
            timer += Time.deltaTime;
            if (timer > 2)
            {
                 colide = false;
                maxspeed = 80f;
               
            }
        }
       
            if (CurrentState == State.nutral)
            {
            }
            if (CurrentState == State.Race)
            {
                 pcar.transform.GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
                  // Sets z velocity to forward.z times 500 times fixedDeltaTime; with the default
                  // 0.02 step that is 10.
                  pcar.transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, transform.forward.z * 500f * Time.fixedDeltaTime);
                
            }
            if (CurrentState == State.brake)
            {
                maxspeed = 0f;
            }

            int i = 0;
            foreach (Transform go in RoadPatches)
            {
                // With maxspeed 80 and a smoothed frame of 0.016 s, each patch moves 1.28 units
                // back per frame; brake makes maxspeed 0 and stops the road.
                go.localPosition -= Vector3.forward * maxspeed * Time.smoothDeltaTime;
                FindObjectOfType<CARCONTROLL>().roadpatches[i] = go;
                i++;
            }
        
	}
    /// <summary>
    /// Maps 1 to Race, .2 to nutral and .1 to brake; any other value leaves the state unchanged.
    /// </summary>
    public void setRace(float val)
    {
        if (val == 1)
        {
            CurrentState = State.Race;
        }
        if (val == .2f)
        {
            CurrentState = State.nutral;
        }
        if (val == .1f)
        {
            CurrentState = State.brake;
        }
    }
    public void mouseup()
    {
        // First freezes all position and rotation, then clears the x freeze, leaving the car free
        // to move only sideways.
        pcar.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        pcar.transform.GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
        maxspeed = 80f;
    }
}
