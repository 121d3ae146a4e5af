/*
 * Keeps one enemy vehicle on the road. At start it spawns a random prefab at a random child of the
 * first lane group. Each frame it checks that vehicle and spawns a new one whenever it is no
 * longer active.
 */
using System;
using UnityEngine;

public class Genratevehicle : MonoBehaviour
{
    public GameObject[] vechile;
    public GameObject[] lanesalign;
    public float timer;
    public int NOVeh;
    public GameObject go;
    int lane;
    // Start is called before the first frame update
    void Start()
    {
        lane=UnityEngine.Random.Range(0,3);
        // Range(0,3) yields 0, 1 or 2, so the lane group needs at least three children.
        int g=UnityEngine.Random.Range(0,3);
        go=Instantiate(vechile[UnityEngine.Random.Range(0,vechile.Length)],lanesalign[0].transform.GetChild(g).transform.position,Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, which also writes a log line each frame.
        if(go.activeInHierarchy)
        { 
            Debug.Log("gari hai");

        }
        else{
            Debug.Log("accident");
            // Replacements always appear at the lane group's third child, unlike the random first
            // spawn.
            go=Instantiate(vechile[UnityEngine.Random.Range(0,vechile.Length)],lanesalign[0].transform.GetChild(2).transform.position,Quaternion.identity);
        }


    }
}
