using UnityEngine;

public class newvechilegenrate : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject[] cars;
    public GameObject temp;
    public float genratetime;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (FindObjectOfType<CARCONTROLL>().Gunpoints[0].transform.localPosition.x > -0.5f &&temp==null)
        {
            temp= Instantiate(cars[Random.Range(0, cars.Length)], transform.position, Quaternion.identity);
            temp.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
}
