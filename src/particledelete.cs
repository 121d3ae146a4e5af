using UnityEngine;

public class particledelete : MonoBehaviour
{
    public float destroytime = 3;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(transform.gameObject,destroytime);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
