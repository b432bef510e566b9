using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The saved progress. Save writes it as one PlayerData to playerInfo.dat; Awake reads it back
/// when that file exists, else the new-game values below stand.
/// </summary>
public class SaveLoad : MonoBehaviour
{
    public static SaveLoad SL;

    public float Heart;
    public float Hand;
    public float Eye;
    public float Uterus;
    public float Foot;
    public float LIntestine;
    public float SIntestine;
    public float SIntestine1;
    public float AHealth;
    public float AShield;
    public float HeartCounter = 10;
    public float LICounter = 4;
    public float SICounter = 4;
    public float SICounter1 = 4;
    public float RoFAug = 1;
    public float ShotDamage = 10;
    public float HandCounter = 4;
    public float FootCounter = 4;
    public float UCounter = 5;
    public float EyeCounter = 10;
    public float UBombs;
    public float HSlider;
    public float DSlider;
    public float RofSlider;
    public float SHSlider;

    private void Awake()
    {
        // Set in Awake so other scripts can use SL from their Start.
        SL = this;
        Load();
    }

    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
        PlayerData data = new PlayerData();
        data.Heart = Heart;
        data.Hand = Hand;
        data.Eye = Eye;
        data.Uterus = Uterus;
        data.Foot = Foot;
        data.LIntestine = LIntestine;
        data.SIntestine = SIntestine;
        data.SIntestine1 = SIntestine1;
        data.AHealth = AHealth;
        data.AShield = AShield;
        data.HeartCounter = HeartCounter;
        data.LICounter = LICounter;
        data.SICounter = SICounter;
        data.SICounter1 = SICounter1;
        data.RoFAug = RoFAug;
        data.ShotDamage = ShotDamage;
        data.HandCounter = HandCounter;
        data.FootCounter = FootCounter;
        data.UCounter = UCounter;
        data.EyeCounter = EyeCounter;
        data.UBombs = UBombs;
        data.HSlider = HSlider;
        data.DSlider = DSlider;
        data.RoFSlider = RofSlider;
        data.SHSlider = SHSlider;
        bf.Serialize(file, data);
        file.Close();
    }

    void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
            PlayerData data = (PlayerData)bf.Deserialize(file);
            file.Close();
            Heart = data.Heart;
            Hand = data.Hand;
            Eye = data.Eye;
            Uterus = data.Uterus;
            Foot = data.Foot;
            LIntestine = data.LIntestine;
            SIntestine = data.SIntestine;
            SIntestine1 = data.SIntestine1;
            AHealth = data.AHealth;
            AShield = data.AShield;
            HeartCounter = data.HeartCounter;
            LICounter = data.LICounter;
            SICounter = data.SICounter;
            SICounter1 = data.SICounter1;
            RoFAug = data.RoFAug;
            ShotDamage = data.ShotDamage;
            HandCounter = data.HandCounter;
            FootCounter = data.FootCounter;
            UCounter = data.UCounter;
            EyeCounter = data.EyeCounter;
            UBombs = data.UBombs;
            HSlider = data.HSlider;
            DSlider = data.DSlider;
            RofSlider = data.RoFSlider;
            SHSlider = data.SHSlider;
        }
    }
}
