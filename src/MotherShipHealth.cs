/*
 * Tracks the mothership boss's health on a UI slider. Health drops when a trigger tagged "Shot"
 * enters, or when the bomb button's flags report a pending hit. Both paths play the hit animation
 * and rewrite the "value/max HP" text. Once the slider reads 0, Update marks the boss dead on
 * Human_Manager, plays a random death clip at a random pitch, spawns explosion and smoke, shakes
 * the camera, destroys the ship and rolls organ drops at its position. Start must run first,
 * because every path uses the references it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotherShipHealth : MonoBehaviour
{

    Animator animator;
    [SerializeField]Slider Health; // Slider that shows the amount of health the mothership has.

    [SerializeField]Text HealthText;

    [SerializeField]GameObject[] Organs; // Organs that drop when the mothership is destroyed.
    [SerializeField]ParticleSystem Explosion; // Particle system that spawns when the mothership hits 0 health.
    [SerializeField]ParticleSystem Smoke; // Particle system that spawns once the motherships health depletes.
    [SerializeField]AudioClip[] DeathAudio;

    GameObject ShuttleDeathAudio;
    AudioSource DeathAudioSource;

    CameraShake camShake; // Camera shake variable.
    public float camShakeAmount = 0.1f; // The amount of camera shake when destroyed.
    public float camShakeLength = 0.1f; // Length of camera shake when destroyed.

    Human_Manager instance; // Control middle man
    UBombButton BInstance; // Bomb instance

    void Start()
    {
        instance = Human_Manager.manager; // Declare instance
        BInstance = UBombButton.BB; // Bomb instance

        animator = GetComponent<Animator>(); // Get the mothership's animator


        // Find matches this exact name across the scene; if no such object with an AudioSource
        // exists, the next line throws.
        ShuttleDeathAudio = GameObject.Find("ShuttleDeathAudioSource");
        DeathAudioSource = ShuttleDeathAudio.GetComponent<AudioSource>();
        camShake = instance.GetComponent<CameraShake>(); // Get the main camera's camera shake script.

        Health.value = Health.maxValue; // Set the mothership's health bar to their maximum health.

        HealthText.text = Health.value.ToString() + "/" + Health.maxValue.ToString() + "HP";
    }

    void Update()
    {
        if(BInstance.BombsAway == true)
        {
            // BOM marks one pending bomb hit; clearing it below makes each hit cost 500 once
            // rather than on every frame.
            if(BInstance.BOM == true)
            {
                Health.value -= 500;
                animator.Play("MotherShip_Hit_Reaction");
                BInstance.BOM = false;
                HealthText.text = Health.value.ToString() + "/" + Health.maxValue.ToString() + "HP";
            }
        }

        // The Slider clamps value to its minValue, so overkill from a bomb or shot still lands on
        // the minimum; this check only matches when that minimum is 0.
        if (Health.value == 0)
        {
            instance.BossDead = true; // Boss defeated

            AudioManager.instance.PlaySound("ShipExplosion");

            // The int overload of Random.Range excludes its maximum, so this picks index 0 to 3,
            // and DeathAudio needs at least four clips.
            DeathAudioSource.clip = DeathAudio[Random.Range(0,4)];
            // Pitch is set on every death because the AudioSource keeps its last value: clips 0
            // and 1 get 1.3 half the time, clip 2 gets 1.5 half the time, and clip 3 always gets
            // 1.
            if(DeathAudioSource.clip == DeathAudio[0] || DeathAudioSource.clip == DeathAudio[1])
            {
                if (Random.value > 0.5f)
                {
                    DeathAudioSource.pitch = 1.3f;
                }
                else
                {
                    DeathAudioSource.pitch = 1f;
                }
            }

            else if(DeathAudioSource.clip == DeathAudio[2])
            {
                if (Random.value > 0.5f)
                {
                    DeathAudioSource.pitch = 1.5f;
                }
                else
                {
                    DeathAudioSource.pitch = 1f;
                }
            }

            else if(DeathAudioSource.clip == DeathAudio[3])
            {
                DeathAudioSource.pitch = 1f;
            }

            DeathAudioSource.Play();

            Instantiate(Explosion, gameObject.transform.position, gameObject.transform.rotation); // Instantiate explosion
            Instantiate(Smoke, gameObject.transform.position, gameObject.transform.rotation); // Instantiate smoke
            camShake.Shake(camShakeAmount, camShakeLength); // Camera shake
            // Destroy takes effect after this frame's updates, so the drop loop below can still
            // read this transform's position.
            Destroy(this.gameObject); // Destroy mothership
            // count lives outside the loop, so it caps drops at four across all passes.
            int count = 0;
            // The bound is re-rolled on every check and is never below 1, so passes i = 0 and 1
            // always run; the loop stops at the first roll smaller than i.
            for(int i = 0; i <= Random.Range(1f, 10f); i++)
            {
                float brainRoll = Random.value;
                float eyesRoll = Random.value;
                float intestineRoll = Random.value;
                float heartRoll = Random.value;
                float uterusRoll = Random.value;
                float limbRoll = Random.value;
                float partsRoll = Random.value;
                float eyeRoll = Random.value;

            // Each organ rolls its own chance (brain 6.5%, intestine 20%, and so on). The checks
            // run in this fixed order, so once count nears four, earlier organs take the last
            // slots. Organs must hold eight entries in this order.
            if(brainRoll <= 0.065f && count < 4)
                {
                Instantiate(Organs[0], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // drop brain
                count += 1;
                }
            if(eyesRoll <= 0.075f && count < 4)
                {
                Instantiate(Organs[1], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // eyes
                count += 1;
                }
            if(intestineRoll <= 0.2f && count < 4)
                {
                Instantiate(Organs[2], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // intestine
                count += 1;
                }
            if(heartRoll <= 0.1f && count < 4)
                {
                Instantiate(Organs[3], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // heart
                count += 1;
                }
            if(uterusRoll <= 0.15f && count < 4)
                {
                Instantiate(Organs[4], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // utereus
                count += 1;
                }
            if(limbRoll <= 0.15f && count < 4)
                {
                Instantiate(Organs[5], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value)));
                count += 1;
                // foot/hands
                }
            if(partsRoll <= 0.05f && count < 4)
                {
                Instantiate(Organs[6], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // ship parts
                count += 1;
                }
            if(eyeRoll <= 0.2f && count < 4)
                {
                Instantiate(Organs[7], gameObject.transform.position, Quaternion.Euler(new Vector2(Random.value,Random.value))); // eye
                count += 1;
                }

            Debug.Log("count " + count);
            }
        }
    }

    /// <summary>
    /// The damage amount is read from Human_Manager.ShotDamage at impact; death itself is handled
    /// by the zero check in Update.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D dmg) // ON SHOT COLLISION
    {
        if (dmg.gameObject.CompareTag("Shot"))
        {
            animator.Play("MotherShip_Hit_Reaction"); // play hit reaction
            Health.value -= instance.ShotDamage; // subtract health
            HealthText.text = Health.value.ToString() + "/" + Health.maxValue.ToString() + "HP";
        }
    }


}
