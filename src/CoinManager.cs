/*
 * Holds the run score (CurrentCoin), the saved coin and diamond totals, and the best score and
 * stage, and writes them into UI texts. Start loads the saved values, and Update saves both totals
 * every frame. While the game is not over, Update also refreshes the texts and records a new best
 * score. Counter is a coroutine that adds one point per second while the game runs and advances
 * the stage every 15 ticks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour
{
    public Text BestScoreText;
    public Text MainMenuBestScoreText;
    public Text BestStageText;
    public Text CurrentCoinText;
    public Text CurrentDiamondText;
    public Text GameOverCurrentCoinText;

    public int BestScore;
    int MainMenuBestScore;
    public int BestStage;
    public int AllCoins;
    public int AllDiamond;
    public int CurrentCoin;
    public int CurrentDiamond;
    int TempCoin;

    public GameObject GamePlayManager;
    public GameObject NewHS;

    // Start is called before the first frame update
    void Start()
    {
        AllCoins = PlayerPrefs.GetInt("AllCoins", AllCoins);
        AllDiamond = PlayerPrefs.GetInt("AllDiamond", AllDiamond);

        BestScore = PlayerPrefs.GetInt("BestScore", BestScore);
        BestStage = PlayerPrefs.GetInt("BestStage", BestStage);
    }

    public IEnumerator Counter()
    {
        // The condition is tested before each one-second wait, so a tick that began while the game
        // ran still adds its point after the wait.
        while (GamePlayManager.GetComponent<GamePlayManager>().GameStarted == true)
        {
            yield return new WaitForSeconds(1);
            CurrentCoin += 1;
            TempCoin += 1;
            // Only this loop raises TempCoin, so AddPoint calls do not hasten stages; 30 seconds
            // of play call NextStage twice.
            if (TempCoin == 15)
            {
                GamePlayManager.GetComponent<GamePlayManager>().NextStage();
                TempCoin = 0;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("AllCoins", AllCoins);

        PlayerPrefs.SetInt("AllDiamond", AllDiamond);

        if (GamePlayManager.GetComponent<GamePlayManager>().GameOver == false)
        {
            CurrentCoinText.text = "" + CurrentCoin;
            BestStageText.text = "Stage " + BestStage;
            BestScoreText.text = "" + BestScore;
            MainMenuBestScore = BestScore;
            MainMenuBestScoreText.text = "Score " + BestScore;
            GameOverCurrentCoinText.text = "" + CurrentCoin;
            if (CurrentCoin > BestScore)
            {
                // Written to PlayerPrefs and read straight back, so BestScore follows CurrentCoin
                // for the rest of the run.
                PlayerPrefs.SetInt("BestScore", CurrentCoin);
                BestScore = PlayerPrefs.GetInt("BestScore", BestScore);
                NewHS.SetActive(true);
            }


            // Moves the texts once values reach two digits; nothing here moves them back.
            if (CurrentCoin >= 10)
            {
                CurrentCoinText.rectTransform.anchoredPosition = new Vector3(0, -350, 0);
                GameOverCurrentCoinText.rectTransform.anchoredPosition = new Vector3(80, 200, 0);
            }
            if (BestScore >= 10)
            {
                BestScoreText.rectTransform.anchoredPosition = new Vector3(20, -80, 0);
            }

        }
      


    }

    public void AddCoin()
    {
        AllCoins += 1;
    }

    public void AddPoint()
    {
        CurrentCoin += 1;
    }

    public void AddDiamond()
    {
        AllDiamond += 1;
    }

    public void AddCurrentToAll()
    {

    }

}
