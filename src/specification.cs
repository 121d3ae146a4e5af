using UnityEngine;
using UnityEngine.UI;
public class specification : MonoBehaviour
{
    // Start is called before the first frame update
    public Image[] specfic;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
