/*
 * Shows Unity Ads and pays a reward when a rewarded video finishes. Start finds the camera and the
 * coins HUD, registers this component as the ads listener and initializes Advertisement.
 * DisplayVideoAd stores the caller's id before showing the rewarded placement. OnUnityAdsDidFinish
 * later reads that id to choose the reward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using TMPro;

public class Ads : MonoBehaviour, IUnityAdsListener 
{
    GameObject cam;
    GameObject ui;
    [SerializeField]
    private int valorRecompensa;
    [SerializeField]
    private int id;

    private string GooglePlay_ID = "YOUR_GOOGLE_PLAY_GAME_ID";
    private string AppleStore_ID = "YOUR_APPLE_STORE_GAME_ID";
    private bool TestMode = true;
    private string myPlacementId = "rewardedVideo";

    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.Find("Main Camera");
        ui =  GameObject.Find("CoinsHud");
        Advertisement.AddListener(this);
        Advertisement.Initialize(GooglePlay_ID, TestMode);
    }

    public void DisplayInterstitialADS()
    {
        Advertisement.Show();
    }

    public void DisplayVideoAd(int id)
    {
        // The finish callback receives no id of its own, so it is kept in this field; a second
        // call before the first ad finishes overwrites it.
        this.id = id;
        Advertisement.Show(myPlacementId);
    }

    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // A finished show of any other placement fails this test and matches neither branch below,
        // so it is neither rewarded nor logged.
        if (showResult == ShowResult.Finished && placementId == myPlacementId)
        {
            // Only a rewarded video of id 0 pays coins. It adds valorRecompensa, refreshes the HUD and
            // saves the new total.
            switch (id)
            {
                case 0:
                    cam.GetComponent<SaveGame>().player.coins += valorRecompensa;
                    ui.GetComponent<TextMeshProUGUI>().text = cam.GetComponent<SaveGame>().player.coins+"";
                    cam.GetComponent<SaveGame>().submitAds(cam.GetComponent<SaveGame>().player.coins);
                break;
                case 1:
                    print("Funcionou");
                break;
            }
           
            Debug.LogWarning("You get a Reward");
        }
        else if (showResult == ShowResult.Skipped)
        {
            Debug.LogWarning("You not get a Reward");
        }
        else if (showResult == ShowResult.Failed)
        {
            Debug.LogWarning("The ad did not finish due to an error.");
        }
    }

    /// <summary>
    /// These are required by IUnityAdsListener and do no work.
    /// </summary>
    public void OnUnityAdsReady(string placementId)
    {
    }

    public void OnUnityAdsDidError(string message)
    {
    }

    public void OnUnityAdsDidStart(string placementId)
    {
    }

    public void OnDestroy()
    {
        // Unregistering stops Advertisement from calling back into a component that no longer
        // exists.
        Advertisement.RemoveListener(this);
    }

    
}
