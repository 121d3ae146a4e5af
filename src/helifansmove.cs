using UnityEngine;
public class helifansmove : MonoBehaviour
{
    // Start is called before the first frame update
    public float speed;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.tag=="big")
        {
            transform.Rotate(0, speed, 0);
        }
        if (transform.tag == "small")
        {
            transform.Rotate(speed, 0,0);
        }
    }
}
