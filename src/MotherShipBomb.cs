/*
 * Moves the bomb down at 30 units per second; after half a second it spawns the explosion, hides
 * its sprite and plays the sound, then destroys itself a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MotherShipBomb : MonoBehaviour
{
    public ParticleSystem Explosion;
    AudioSource ExplosionSound;
    SpriteRenderer Renderer;
    public AudioClip Sound;
    // Start is called before the first frame update
    void Start()
    {
        // The coroutine pauses at its first wait, so the components below are fetched before it
        // resumes.
        StartCoroutine(Explode());
        ExplosionSound = GetComponent<AudioSource>();
        Renderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector2.down * Time.deltaTime * 30f);
    }

    IEnumerator Explode()
    {
        yield return new WaitForSeconds(.5f);
        Instantiate(Explosion, gameObject.transform.position, gameObject.transform.rotation);
        Renderer.enabled = false;
        ExplosionSound.PlayOneShot(Sound);
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
