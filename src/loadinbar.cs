using UnityEngine;
using UnityEngine.UI;
public class loadinbar : MonoBehaviour
{
    // Start is called before the first frame update
    public Image bg1;
    public Image bg2;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        bg1.transform.localPosition = new Vector3(0,
               Mathf.Lerp(bg1.transform.localPosition.y, 185, Time.deltaTime * 2), 0);
        bg2.transform.localPosition = new Vector3(0,
         Mathf.Lerp(bg2.transform.localPosition.y, -185, Time.deltaTime*2), 0);
    }
}
