using UnityEngine;

/// <summary>
/// Runs a game on the MainCamera object, beside CoinManager: Play starts the score counter, every
/// 15 points moves one stage on, and the item leaving the view ends the run.
/// </summary>
public class GamePlayManager : MonoBehaviour
{
    public GameObject CoinManager;
    public GameObject GameOverPage;

    public bool GameStarted;
    public bool GameOver;
    public int Stage = 1;

    // The Play button's On Click.
    public void StartGame()
    {
        GameStarted = true;
        StartCoroutine(CoinManager.GetComponent<CoinManager>().Counter());
    }

    public void NextStage()
    {
        Stage += 1;
        // Saved only when the run passes the best stage, under the key CoinManager reads at start.
        if (Stage > CoinManager.GetComponent<CoinManager>().BestStage)
        {
            CoinManager.GetComponent<CoinManager>().BestStage = Stage;
            PlayerPrefs.SetInt("BestStage", Stage);
        }
    }

    public void GameOverFunction()
    {
        GameOver = true;
        // The counter stops after its current second.
        GameStarted = false;
        GameOverPage.SetActive(true);
    }
}
