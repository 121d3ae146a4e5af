using UnityEngine;

public class nextgenratepath : MonoBehaviour
{
    public bool colide;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag== "player")
        {
            FindObjectOfType<CARCONTROLL>().inside = false;
        }
    }
}
