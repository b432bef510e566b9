using UnityEngine;
using UnityEngine.UI;

public class Upgrades : MonoBehaviour
{
    private int HeartCounter = 4;
   
    void Start()
    {
        // The cost isn't saved, but each purchase here saves 100 health that no OrganValues level
        // (HSlider) accounts for, so the saved health gives the next cost.
        HeartCounter = 4 + 4 * (int)(SaveLoad.SL.AHealth / 100 - SaveLoad.SL.HSlider);
    }
    
    void Update()
    {
        
    }
    /// <summary>
    /// Upgrades the player's health stat
    /// </summary>
    public void UpHealth()
    {
		// Each purchase costs 4 hearts more than the last (4, 8, 12) and adds 100 health.
		if (SaveLoad.SL.Heart >= HeartCounter)
		{
			SaveLoad.SL.AHealth += 100;
			SaveLoad.SL.Heart = (SaveLoad.SL.Heart - HeartCounter);
            SaveLoad.SL.Save();
            HeartCounter += 4;
		}
			
	}


}
