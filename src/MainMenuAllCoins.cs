/*
 * Loads the saved coin and diamond totals at start and shows them in two UI texts, refreshing the
 * texts every frame.
 */
using UnityEngine;

using UnityEngine.UI;



public class MainMenuAllCoins : MonoBehaviour

{

    public Text AllCoinsText;

    public Text AllDiamondText;



    public int AllCoins;

    public int AllDiamond;



    // Use this for initialization

    void Start()

    {

        // Inspector values act as the fallback when no key has been saved yet.
        AllCoins = PlayerPrefs.GetInt("AllCoins", AllCoins);

        AllDiamond = PlayerPrefs.GetInt("AllDiamond", AllDiamond);

    }



    // Update is called once per frame

    void Update()

    {

        AllCoinsText.text = string.Empty + AllCoins;

        AllDiamondText.text = string.Empty + AllDiamond;

    }

}
