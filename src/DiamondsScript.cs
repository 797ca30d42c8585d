using UnityEngine;
using UnityEngine.UI;
public class DiamondsScript : MonoBehaviour
{
    public Text AllDiamondText;


    int AllDiamond;
    GameObject CoinManager;
    // Start is called before the first frame update
    void Start()
    {
        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");

    }

    // Update is called once per frame
    void Update()
    {

        // Polled every frame so the label follows changes made by Diamond and DiamondUnlock
        // without any event.
        AllDiamond = CoinManager.GetComponent<CoinManager>().AllDiamond;
        AllDiamondText.text = "" + AllDiamond;


    }
}
