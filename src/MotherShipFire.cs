/*
 * Aims each laser origin at the object tagged Alien and fires while a collider tagged GM overlaps
 * this one. Find refreshes the target every 0.1 seconds; each trigger contact calls ShuttlesFire,
 * which, when not cooling down and Human_Manager reports the alien alive, fires one laser per
 * origin and starts RateOfFire to clear the Fired flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MotherShipFire : MonoBehaviour
{
    [SerializeField]
    private GameObject[] LaserOrigin;
    [SerializeField]
    private GameObject Laser;
    bool Fired;
    GameObject Alien;
    [SerializeField]
    private AudioClip LaserAudio;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("Find", 0f, .1f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Find()
    {
        Alien = GameObject.FindGameObjectWithTag("Alien");
    }
    void ShuttlesFire()
    {
        if (!Fired)
        {
            if(Human_Manager.manager.AlienAlive == true)
            {
                for (int i = 0; i < LaserOrigin.Length; i++)
                {
                    LaserOrigin[i].transform.LookAt(Alien.transform.position);
                    Instantiate(Laser, LaserOrigin[i].transform.position, LaserOrigin[i].transform.rotation);
                    AudioManager.instance.PlaySound("HumanLaser");
                    // Fired is checked only before the loop, so every origin still fires in the
                    // same call.
                    Fired = true;
                }
                StartCoroutine(RateOfFire());
            }
        }
    }

    public IEnumerator RateOfFire()
    {
        if (Fired)
        {
            // Cooldown is RateofFire divided by RoFAug, e.g. 1 and 2 give 0.5 seconds.
            yield return new WaitForSeconds(Human_Manager.manager.RateofFire / Human_Manager.manager.RoFAug);
            Fired = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("GM"))
        {
            ShuttlesFire();
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("GM"))
        {
            ShuttlesFire();
        }
    }
}
