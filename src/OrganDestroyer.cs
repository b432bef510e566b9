/*
 * Launches a dropped organ upward with random sideways force and spins it. While the alien is
 * alive and found, it pulls the organ toward the alien, and the organ is destroyed when their
 * triggers touch.
 */
using UnityEngine;

public class OrganDestroyer : MonoBehaviour
{
    Rigidbody2D ORig;
    Vector2 Force;
    GameObject Alien;
    float X;

    void Start()
    {
        // Re-searches for the Alien-tagged object every 0.1 seconds, starting at once, so Update
        // never has to search.
        InvokeRepeating("Find", 0, 0.1f);
    }

    void OnEnable() // on instiantiate
    {
        ORig = GetComponent<Rigidbody2D>();

        #region if statement
        if (Random.value > 0.5f)
        {
            if (Random.value > 0.5f)
            {
                X = 10;
            }

            else
            {
                X = 5;
            }
        }

        else if (Random.value < 0.5)
        {
            if (Random.value < 0.5f)
            {
                X = -10;
            }

            else
            {
                X = -5;
            }
        }
        #endregion


        Force = new Vector2(X, 6f);
        // The impulse draws its own horizontal value between -10 and 11, with 6 upward,
        // independent of X.
        ORig.AddForce(new Vector2(Random.Range(-10f, 11), 6f), ForceMode2D.Impulse);
    }

    void Update()
    {
        // Turns 10 degrees per frame, so spin speed follows frame rate.
        transform.RotateAround(transform.position, Vector3.forward, 10);

        if(Human_Manager.manager.AlienAlive == true && Alien != null)
        {
            transform.position = Vector2.MoveTowards(transform.position, Alien.transform.position, 15 * Time.deltaTime);
        }
    }

    void Find()
    {
        Alien = GameObject.FindGameObjectWithTag("Alien");
    }

    private void FixedUpdate()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Alien"))
        {

            Destroy(this.gameObject);

        }
    }


}
