/*
 * Health pickup that moves toward -z at 40 units/s. On touching a "player" collider while health
 * is above zero, it refills the player and destroys itself. A "falto" trigger destroys it without
 * effect.
 */
using UnityEngine;

public class healthtigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position -= Vector3.forward * Time.deltaTime * 40;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "player"&&FindObjectOfType<damageplayer>().health>0)
        {
            // Adding 1 to fillAmount pushes it to full, because Image clamps the value to 1.
            FindObjectOfType<damageplayer>().healthbar.fillAmount++;
            // Adding 100 and then capping at 100 means any pickup restores full health. For
            // example, 35 becomes 135, then 100.
            FindObjectOfType<damageplayer>().health += 100;
            if (FindObjectOfType<damageplayer>().health > 100)
            {
                FindObjectOfType<damageplayer>().health = 100;
            }
            Destroy(gameObject);
        }
        if (other.transform.tag=="falto")
        {
            Destroy(gameObject);
        }
    }
 }
