using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade screen. Each Up method checks the saved organ counts against the current cost, spends
/// them, raises the cost, advances the level slider and saves. Nothing in this class sets a
/// button's interactable back to true.
/// </summary>
public class OrganValues : MonoBehaviour
{
    #region SetText
    public Text Eye; // Count of Eyes
    public Text ReqEye; // Require amount of Eyes to level up Alien

    public Text Heart; // Count of Heart
    public Text ReqHeart; // Require amount of Heart to level up Alien

    public Text Uterus; // Count of Utereus
    public Text ReqUterus; // Require amount of uterus to level up alien

    public Text Hand; // Count of Hands
    public Text Foot; // Count of Feet
    public Text ReqHF; // Require amount of Hands/Feet to level up Alien

    public Text SmallIntestine; // Count of Small Intestines
    public Text SmallIntestine1; // Count of Small Intestines

    public Text LargeIntestine; // Count of Large Intestine
    public Text ReqIntestine; // Require amount of Large Intestine to level up Alien
    public Text ReqIntestineSmall; // Require amount of Small Intestine to level up Alien
    #endregion

    public Slider Health;
    public Slider Damage;
    public Slider RoF;
    public Slider Bomb;
    public Slider Shield;

    public static OrganValues OV;
    public Button BombB;
    public Button HealthB;
    public Button ShieldB;
    public Button DamageB;
    public Button RoFB;


    private void Awake()
    {
        // Set in Awake so other scripts can use OV from their Start.
        OV = this;
    }

    void Start()
    {
        InitiateValues();
        // Must follow InitiateValues, since these checks read the slider levels it loads.
        ButtonCheck();
    }

    public void UpHealth() // Health Up
    {
        // Health has 14 levels; that cap is enforced by this guard, not by the button check below.
        if (SaveLoad.SL.Heart >= SaveLoad.SL.HeartCounter && Health.value < 14f)
        {
            SaveLoad.SL.AHealth += 100;
            SaveLoad.SL.Heart -= SaveLoad.SL.HeartCounter;
            Heart.text = SaveLoad.SL.Heart.ToString();
            // Cost grows by 30% rounded down, e.g. 10, 13, 16, 20. A cost of 3 or less never
            // grows, as 30% of it floors to 0.
            SaveLoad.SL.HeartCounter += Mathf.Floor(SaveLoad.SL.HeartCounter * 0.3f);
            Health.value++;
            // The slider is advanced first so the saved level matches the one on screen.
            SaveLoad.SL.HSlider = (int)Health.value;
            ReqHeart.text = "Required: " + SaveLoad.SL.HeartCounter.ToString();
            // Saved only after every field has changed, so the save holds the whole purchase.
            SaveLoad.SL.Save();

            if (SaveLoad.SL.Heart < SaveLoad.SL.HeartCounter)
            {
                HealthB.interactable = false;
            }
        }

    }

    /// <summary>
    /// Same refresh as InitiateValues, public so the screen can be redrawn from the saved data.
    /// </summary>
    public void UpdateValues()
    {
        Eye.text = SaveLoad.SL.Eye.ToString();
        Heart.text = SaveLoad.SL.Heart.ToString();
        Uterus.text = SaveLoad.SL.Uterus.ToString();
        Hand.text = SaveLoad.SL.Hand.ToString();
        Foot.text = SaveLoad.SL.Foot.ToString();
        LargeIntestine.text = SaveLoad.SL.LIntestine.ToString();
        SmallIntestine.text = SaveLoad.SL.SIntestine.ToString();
        SmallIntestine1.text = SaveLoad.SL.SIntestine1.ToString();
        Health.value = SaveLoad.SL.HSlider; // Set the slider value to whatever the current level of the alien is
        Damage.value = SaveLoad.SL.DSlider; // Set the slider value to whatever the current level of the alien is
        RoF.value = SaveLoad.SL.RofSlider; // Set the slider value to whatever the current level of the alien is
        Shield.value = SaveLoad.SL.SHSlider; // Set the slider value to whatever the current level of the alien is
        Bomb.value = SaveLoad.SL.UBombs; // Set the slider value to whatever the current level of the alien is

        ReqHeart.text = "Required: " + SaveLoad.SL.HeartCounter.ToString();
        ReqIntestine.text = "Required: " + SaveLoad.SL.LICounter.ToString();
        ReqIntestineSmall.text = "Requiredx2: " + SaveLoad.SL.SICounter.ToString();
        ReqHF.text = "Requiredx2: " + SaveLoad.SL.HandCounter.ToString();
        ReqUterus.text = "Required: " + SaveLoad.SL.UCounter.ToString();
        ReqEye.text = "Required: " + SaveLoad.SL.EyeCounter.ToString();
    }

    public void UpDamage() // Damage Up
    {
        // Needs all three intestine stocks, each against its own cost. Up to 10 levels, each
        // adding 5 shot damage.
        if (SaveLoad.SL.LIntestine >= SaveLoad.SL.LICounter && SaveLoad.SL.SIntestine >= SaveLoad.SL.SICounter && SaveLoad.SL.SIntestine1 >= SaveLoad.SL.SICounter1 && Damage.value < 10f)
        {
            SaveLoad.SL.ShotDamage += 5;
            SaveLoad.SL.LIntestine -= SaveLoad.SL.LICounter;// Take away large intestine
            SaveLoad.SL.SIntestine -= SaveLoad.SL.SICounter;// Take away small intestines(2)
            SaveLoad.SL.SIntestine1 -= SaveLoad.SL.SICounter1;// Take away small intestines(2)
            LargeIntestine.text = SaveLoad.SL.LIntestine.ToString();
            SmallIntestine.text = SaveLoad.SL.SIntestine.ToString();
            SmallIntestine1.text = SaveLoad.SL.SIntestine1.ToString();
            // Costs grow by 50% rounded down, e.g. 4, 6, 9, 13; a cost of 1 stays 1.
            SaveLoad.SL.LICounter += Mathf.Floor(SaveLoad.SL.LICounter * 0.5f);
            SaveLoad.SL.SICounter += Mathf.Floor(SaveLoad.SL.SICounter * 0.5f);
            SaveLoad.SL.SICounter1 += Mathf.Floor(SaveLoad.SL.SICounter1 * 0.5f);
            Damage.value++;
            SaveLoad.SL.DSlider = (int)Damage.value;
            ReqIntestine.text = "Required: " + SaveLoad.SL.LICounter.ToString();
            ReqIntestineSmall.text = "Required: " + SaveLoad.SL.SICounter.ToString();
            SaveLoad.SL.Save();

            if (SaveLoad.SL.LIntestine < SaveLoad.SL.LICounter || SaveLoad.SL.SIntestine < SaveLoad.SL.SICounter || SaveLoad.SL.SIntestine1 < SaveLoad.SL.SICounter1)
            {
                DamageB.interactable = false;
            }
        }

    }

    public void UpRateOfFire() // Rate of Fire Up
    {
        // Hands and feet are paid separately, each against its own cost; up to 10 levels.
        if (SaveLoad.SL.Hand >= SaveLoad.SL.HandCounter && SaveLoad.SL.Foot >= SaveLoad.SL.FootCounter && RoF.value < 10f)
        {
            SaveLoad.SL.RoFAug++;
            SaveLoad.SL.Hand -= SaveLoad.SL.HandCounter;
            SaveLoad.SL.Foot -= SaveLoad.SL.FootCounter;
            Hand.text = SaveLoad.SL.Hand.ToString();
            Foot.text = SaveLoad.SL.Foot.ToString();
            SaveLoad.SL.HandCounter += Mathf.Floor(SaveLoad.SL.HandCounter * 0.5f);
            SaveLoad.SL.FootCounter += Mathf.Floor(SaveLoad.SL.FootCounter * 0.5f);
            RoF.value = RoF.value + 1;
            SaveLoad.SL.RofSlider = (int)RoF.value;
            ReqHF.text = "Required: " + SaveLoad.SL.HandCounter.ToString();
            SaveLoad.SL.Save();
            if (SaveLoad.SL.Hand < SaveLoad.SL.HandCounter || SaveLoad.SL.Foot < SaveLoad.SL.FootCounter)
            {
                RoFB.interactable = false;
            }
        }

    }

    public void UpBombs() // UBomb
    {
        // A fixed cost of 5 uterus that never grows. The stock tops out at 3 bombs, and the slider
        // shows the count itself.
        if (SaveLoad.SL.Uterus >= 5f && SaveLoad.SL.UBombs < 3f)
        {
            SaveLoad.SL.UBombs++; // Add uterus
            SaveLoad.SL.Uterus -= 5f; // Minus 5 utereus
            Uterus.text = SaveLoad.SL.Uterus.ToString();
            Bomb.value = SaveLoad.SL.UBombs;
            ReqUterus.text = "Required: " + SaveLoad.SL.UCounter.ToString();
            SaveLoad.SL.Save();
                if (SaveLoad.SL.Uterus < 5f || SaveLoad.SL.UBombs >= 3f)
                {
                    BombB.interactable = false;
                }
        }
    }

    public void UpShield()
    {
        // The eye cost grows by 30% rounded down, like hearts; up to 10 levels.
        if (Shield.value < 10f && SaveLoad.SL.Eye >= SaveLoad.SL.EyeCounter)
        {
            SaveLoad.SL.AShield++;
            SaveLoad.SL.Eye -= SaveLoad.SL.EyeCounter;
            Eye.text = SaveLoad.SL.Eye.ToString();
            SaveLoad.SL.EyeCounter += Mathf.Floor(SaveLoad.SL.EyeCounter * 0.3f);
            Shield.value = Shield.value + 1;
            SaveLoad.SL.SHSlider = (int)Shield.value;
            ReqEye.text = "Required: " + SaveLoad.SL.EyeCounter.ToString();
            SaveLoad.SL.Save();

                if (SaveLoad.SL.Eye < SaveLoad.SL.EyeCounter)
                {
                    ShieldB.interactable = false;
                }
        }

    }

    private void InitiateValues()
    {
        Eye.text = SaveLoad.SL.Eye.ToString();
        Heart.text = SaveLoad.SL.Heart.ToString();
        Uterus.text = SaveLoad.SL.Uterus.ToString();
        Hand.text = SaveLoad.SL.Hand.ToString();
        Foot.text = SaveLoad.SL.Foot.ToString();
        LargeIntestine.text = SaveLoad.SL.LIntestine.ToString();
        SmallIntestine.text = SaveLoad.SL.SIntestine.ToString();
        SmallIntestine1.text = SaveLoad.SL.SIntestine1.ToString();
        Health.value = SaveLoad.SL.HSlider; // Set the slider value to whatever the current level of the alien is
        Damage.value = SaveLoad.SL.DSlider; // Set the slider value to whatever the current level of the alien is
        RoF.value = SaveLoad.SL.RofSlider; // Set the slider value to whatever the current level of the alien is
        Shield.value = SaveLoad.SL.SHSlider; // Set the slider value to whatever the current level of the alien is
        Bomb.value = SaveLoad.SL.UBombs; // Set the slider value to whatever the current level of the alien is
        ReqHeart.text = "Required: " + SaveLoad.SL.HeartCounter.ToString();
        ReqIntestine.text = "Required: " + SaveLoad.SL.LICounter.ToString();
        ReqIntestineSmall.text = "Requiredx2: " + SaveLoad.SL.SICounter.ToString();
        ReqHF.text = "Requiredx2: " + SaveLoad.SL.HandCounter.ToString();
        ReqUterus.text = "Required: " + SaveLoad.SL.UCounter.ToString();
        ReqEye.text = "Required: " + SaveLoad.SL.EyeCounter.ToString();
    }

    /// <summary>
    /// Disables each button that cannot be afforded or is already at its cap. Runs once at Start;
    /// the Up methods redo only the affordability part after each purchase.
    /// </summary>
    private void ButtonCheck()
    {
        if (SaveLoad.SL.Uterus < 5f || SaveLoad.SL.UBombs >= 3f)
        {
            BombB.interactable = false;
        }

        if (SaveLoad.SL.Heart < SaveLoad.SL.HeartCounter || Health.value >= 14f)
        {
            HealthB.interactable = false;
        }

        if (SaveLoad.SL.LIntestine < SaveLoad.SL.LICounter || SaveLoad.SL.SIntestine < SaveLoad.SL.SICounter || SaveLoad.SL.SIntestine1 < SaveLoad.SL.SICounter1 || Damage.value >= 10f)
        {
            DamageB.interactable = false;
        }

        if (SaveLoad.SL.Eye < SaveLoad.SL.EyeCounter || Shield.value >= 10f)
        {
            ShieldB.interactable = false;
        }

        if (SaveLoad.SL.Hand < SaveLoad.SL.HandCounter || SaveLoad.SL.Foot < SaveLoad.SL.FootCounter || RoF.value >= 10f)
        {
            RoFB.interactable = false;
        }
    }

}
