/*
 * Opens an external page and grants a one-time 40-coin reward, remembered across sessions in the
 * InstaVisited PlayerPrefs key; once visited, BG is hidden on start.
 */
using UnityEngine;

public class InstaOpen : MonoBehaviour
{
    public GameObject BG;
    public GameObject CoinManager;
    public bool InstaVisited;
     AudioSource ButtonPressSound;
    void Start()
    {
        ButtonPressSound = GetComponent<AudioSource>();
        if(PlayerPrefs.GetInt("InstaVisited") == 0){
            InstaVisited = false;
        }
        else{
            InstaVisited = true;
        }
        
        if(InstaVisited == true)
        {
            BG.SetActive(false);
        }
    }

    public void OpenInsta()
    {
        Application.OpenURL("https://social.example/studio/");
        ButtonPressSound.Play();
        // Later presses open the page again without giving more coins.
        if(InstaVisited == false){
            BG.SetActive(false);
            CoinManager.GetComponent<CoinManager>().AllCoins += 40;
            InstaVisited = true;
            PlayerPrefs.SetInt("InstaVisited",InstaVisited ? 1 : 0);
        }
    }
}
