/*
 * Counts down to an interstitial "video" ad and shows a "rewardedVideo" ad on request, paying out
 * each finished rewarded video as flying coin objects. Start reads the countdown from PlayerPrefs,
 * outside callers lower it through MinusOne, and Update saves it every frame and shows the ad once
 * it reaches zero and the ad is ready. A finished rewarded video starts CoinSpawning, which uses
 * the reward button that Update looks up as its spawn point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public GameObject CoinManager;
    public GameObject GamePlayManager;
    public GameObject CoinOBJ;
    public GameObject GamePage;
    public GameObject CurrentRewardButton;
    public int NumForNextAd = 5;

    public int RewardToAdd = 20;
    // Start is called before the first frame update
    void Start()
    {
        // The inspector value is used only when no count has been saved yet.
        NumForNextAd = PlayerPrefs.GetInt("NumForNextAd", NumForNextAd);
    }

    public void MinusOne()
    {
        NumForNextAd--;
    }

    // Update is called once per frame
    void Update()
    {
        CurrentRewardButton = GameObject.Find("RewardedButton");
        PlayerPrefs.SetInt("NumForNextAd", NumForNextAd);
        // Fires at zero or below, so a MinusOne while no ad is ready still leads to the next ad.
        if (NumForNextAd <= 0 && Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
            // Resets to the literal 5, not to the inspector value: five MinusOne calls take 5 to
            // 0, the ad plays, and the count starts again at 5.
            NumForNextAd = 5;
        }

    }

    public void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);


    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            StartCoroutine(CoinSpawning());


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



    IEnumerator CoinSpawning()
    {

        for (int i = 0; i < RewardToAdd; i++)
        {
            // Each Coin flies to the "AllCoin" object and adds 1 to AllCoins when it arrives, so
            // 20 coins spawned 0.1 s apart add 20 over about two seconds.
            Instantiate(CoinOBJ, CurrentRewardButton.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
