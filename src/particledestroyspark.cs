using UnityEngine;

public class particledestroyspark : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Destroy(transform.gameObject,1);
    }
}
