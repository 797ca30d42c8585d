using UnityEngine;
using UnityEngine.UI;

public class CoinsScript : MonoBehaviour
{
    public Text AllCoinsText;
    private int AllCoins;
    private GameObject CoinManager;


    // Start is called before the first frame update
    void Start()
    {
        // Reads from the CoinManager component that sits on the MainCamera-tagged object.
        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so the label always shows the live total.
        AllCoins = CoinManager.GetComponent<CoinManager>().AllCoins;
        AllCoinsText.text = "" + AllCoins;
    }
}
