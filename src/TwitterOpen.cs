using UnityEngine;



/// <summary>
/// One-time social button that gives 40 coins on the first visit and hides its badge for good.
/// </summary>
public class TwitterOpen : MonoBehaviour

{

    public GameObject BG;

    public GameObject CoinManager;

    public bool TwitterVisited;

    AudioSource ButtonPressSound;



    // Start is called before the first frame update

    void Start()

    {

        ButtonPressSound = GetComponent<AudioSource>();

        

        //Checking wether the player have open the twitter page or not;

        TwitterVisited = PlayerPrefs.GetInt("TwitterVisited") == 0 ? false : true;

        // An absent key reads as 0, so new players see the badge.
        if (TwitterVisited)

        {

            BG.SetActive(false);

        }



    }



    public void OpenUrl()

    {

        Application.OpenURL("https://twitter.com/IXNEVELMobile");

        ButtonPressSound.Play();

        if (!TwitterVisited)

        {

            BG.SetActive(false);

            // The bonus is only added to the coin manager field here; this method never saves it.
            CoinManager.GetComponent<CoinManager>().AllCoins += 40;

            TwitterVisited = true;

            // Saved as 1 so later sessions skip the reward.
            PlayerPrefs.SetInt("TwitterVisited", TwitterVisited ? 1 : 0);

        }

    }

}
