using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Button that shows a rewarded video ad.
/// </summary>
[RequireComponent(typeof(Button))]
public class UnityAdsButton : MonoBehaviour
{
    private Button m_Button;
    // Placement ID of the rewarded video
    public string placementId = "rewardedVideo";
	// Game ID assigned in the Unity Ads dashboard
	private string gameId = "YOUR_GAME_ID";

    // Human manager reference
    private Human_Manager GM;
	// Start is called before the first frame update
	#region Monobehaviors
	void Start()
    {
        // Assigns reference to Instance
        GM = Human_Manager.manager;
        // Ensures no double rewarding
        GM.RewardPressed = false;
        // Adds a click listener to the button 
        m_Button = GetComponent<Button>(); 
        if (m_Button) { m_Button.onClick.AddListener(ShowAd); }
		Advertisement.Initialize(gameId);
    }

	// Update is called once per frame
	void Update()
    {

    }
	#endregion

	/// <summary>
	/// Function that shows an ad
	/// </summary>
	private void ShowAd()
    {
        // Asserts that the Rewarded video has not already been given
        if (!GM.RewardPressed)
        {
           
            // RewardPressed blocks showing the ad again once loot has been doubled. Start clears
            // it each time this button starts.
            ShowOptions options = new ShowOptions();
            // The reward is granted in the callback because the outcome is only known after the ad
            // closes.
            options.resultCallback = HandleShowResult;
            Advertisement.Show(placementId, options);
            
        }
        
        
    }
    /// <summary>
    /// Handles the addidtional effects after the ad has been watched
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        // Only a finished view grants anything. Skipped or failed results only log.
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            // Rewards the player if the reward ad has been completed
            if (placementId == "rewardedVideo")
            {
                // A pending revive chance takes precedence: the ad revives the player instead of
                // doubling loot, and the chance is used up.
                if (GM.ReviveChance)
                {
                    GM.Once = false;
                    GM.ReviveChance = false;
                    GM.Revive = true;
                }
                else
                {
                    // Session loot is added to the save first, then the session values are
                    // doubled. For example, SessionHeart 3 raises Heart by 3 and becomes 6.
                    SaveLoad.SL.SIntestine1 += Human_Manager.manager.SessionSI1;
                    SaveLoad.SL.SIntestine += Human_Manager.manager.SessionSI;
                    SaveLoad.SL.LIntestine += Human_Manager.manager.SessionLI;
                    SaveLoad.SL.Uterus += Human_Manager.manager.SessionBrain;
                    // Clamped after adding, so 4 + 3 gives 5.
                    if(SaveLoad.SL.Uterus >5)
                    {
                        SaveLoad.SL.Uterus = 5;
                    }
                    SaveLoad.SL.Eye += Human_Manager.manager.SessionEye;
                    SaveLoad.SL.Foot += Human_Manager.manager.SessionFoot;
                    SaveLoad.SL.Hand += Human_Manager.manager.SessionHand;
                    SaveLoad.SL.Heart += Human_Manager.manager.SessionHeart;

                    // Doubles loot of previous session
                    Human_Manager.manager.SessionSI1 += Human_Manager.manager.SessionSI1;
                    Human_Manager.manager.SessionSI += Human_Manager.manager.SessionSI;
                    Human_Manager.manager.SessionLI += Human_Manager.manager.SessionLI;
                    Human_Manager.manager.SessionBrain += Human_Manager.manager.SessionBrain;
					Human_Manager.manager.SessionEye += Human_Manager.manager.SessionEye;
					Human_Manager.manager.SessionFoot += Human_Manager.manager.SessionFoot;
					Human_Manager.manager.SessionHand += Human_Manager.manager.SessionHand;
					Human_Manager.manager.SessionHeart += Human_Manager.manager.SessionHeart;
					// Clamped after doubling, so 3 becomes 6, then 5.
					if(Human_Manager.manager.SessionBrain > 5)
					{
						Human_Manager.manager.SessionBrain = 5;
					}
					GM.RewardPressed = true;
                    // Removed only after loot doubling. The revive branch keeps the button.
                    Destroy(this.gameObject);
					

                }
                
            }
            
            
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
