/*
 * Rocket pickup that moves toward -z at 40 units/s. The first touch by a "player" collider while
 * damageplayer health is above zero adds 5 to Gamemanager.rocket and destroys the pickup. A
 * "falto" trigger destroys it without any reward.
 */
using UnityEngine;

public class rockettrigger : MonoBehaviour
{
    // Start is called before the first frame update
    public Gamemanager gm;
    /// <summary>
    /// Destroy takes effect at the end of the frame, so this flag blocks a second award from
    /// another trigger in the same frame.
    /// </summary>
    public bool colide;
    void Start()
    {
        // Looks for Gamemanager on this same object. The award below finds one in the scene
        // instead.
        gm = GetComponent<Gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position -= Vector3.forward * Time.deltaTime * 40;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (!colide)
        {
            if (other.transform.tag == "player"&& FindObjectOfType<damageplayer>().health>0)
            {
                colide = true;
                FindObjectOfType<Gamemanager>().rocket += 5;
                Destroy(gameObject);
            }
        }
        if(other.transform.tag == "falto")
        {
            Destroy(gameObject);
        }
    }
}
