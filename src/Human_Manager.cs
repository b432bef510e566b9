using System.Collections;
using UnityEngine;

/// <summary>
/// Control middle man on the camera: the alien's state, the fight's stats taken from the save,
/// the ad's reward flags and the loot of this session.
/// </summary>
public class Human_Manager : MonoBehaviour
{
    public static Human_Manager manager;

    public bool AlienAlive = true;
    public bool BossDead;
    public float RateofFire = 1;
    public float RoFAug = 1;
    public float ShotDamage;

    public bool RewardPressed;
    public bool ReviveChance;
    public bool Once;
    public bool Revive;

    public float SessionSI1;
    public float SessionSI;
    public float SessionLI;
    public float SessionBrain;
    public float SessionEye;
    public float SessionFoot;
    public float SessionHand;
    public float SessionHeart;

    [SerializeField]
    private GameObject[] ShotOrigin;
    [SerializeField]
    private GameObject Shot;
    bool Fired;

    private void Awake()
    {
        // Set in Awake so other scripts can use manager from their Start.
        manager = this;
    }

    void Start()
    {
        // Bought upgrades reach the fight.
        ShotDamage = SaveLoad.SL.ShotDamage;
        RoFAug = SaveLoad.SL.RoFAug;
    }

    /// <summary>
    /// Fires a Shot from each origin, then waits RateofFire / RoFAug seconds before the next.
    /// </summary>
    public void AlienFire()
    {
        if (!Fired)
        {
            for (int i = 0; i < ShotOrigin.Length; i++)
            {
                Instantiate(Shot, ShotOrigin[i].transform.position, ShotOrigin[i].transform.rotation);
            }
            Fired = true;
            StartCoroutine(RateOfFire());
        }
    }

    IEnumerator RateOfFire()
    {
        yield return new WaitForSeconds(RateofFire / RoFAug);
        Fired = false;
    }
}
