/*
 * Sells customize items for 100 coins each through UI buttons. Update looks up the
 * MainCamera-tagged object, which must carry both CoinManager and CustomizeManager, and the
 * "CustomizePage" object every frame, so a buy method works only after at least one Update. A buy
 * with enough coins spawns ItemBuy, sets the item's unlocked flag on CustomizeManager, takes 100
 * coins and attaches UnlockEffect to Selector; otherwise it activates NEC. CustomizeManager then
 * saves that flag and unlocks the item's Selector on its next Update.
 */
using UnityEngine;

public class CoinUnlock : MonoBehaviour
{
    public GameObject CustomizeManager;
    public GameObject NEC; //NotEnoghtCoin
    GameObject CoinManager;
    public GameObject Selector;
    public GameObject UnlockEffect;
    GameObject CustomizePage;
    public GameObject ItemBuy;

    AudioSource ButtonPressSound;

    // Start is called before the first frame update
    void Start()
    {
        ButtonPressSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Both references come from the same tagged object, so its CoinManager and
        // CustomizeManager components must sit together there.
        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");
        CustomizeManager = GameObject.FindGameObjectWithTag("MainCamera");
        CustomizePage = GameObject.Find("CustomizePage");

    }

    public void BaseballBatBuy()
    {
        // The check uses >=, so exactly 100 coins is enough: 250 coins leave 150 after a buy,
        // while 99 only activates NEC.
        if (CoinManager.GetComponent<CoinManager>().AllCoins >= 100)
        {
            Instantiate(ItemBuy, this.transform.position, Quaternion.identity);
            // Only this buy method also sets the Selector's flag directly, so the bat becomes
            // usable in the same frame instead of after CustomizeManager's next Update.
            Selector.GetComponent<Selector>().Unlocked = true;
            CustomizeManager.GetComponent<CustomizeManager>().BaseballBatUnlocked = true;
            // CoinManager.Update saves the reduced total to PlayerPrefs on its next frame; nothing
            // is saved here.
            CoinManager.GetComponent<CoinManager>().AllCoins -= 100;
            GameObject UnlockEffectObj = Instantiate(UnlockEffect, Selector.transform.position, Quaternion.identity);
            UnlockEffectObj.transform.parent = Selector.transform;
            // Assigning transform.parent keeps the world scale, so the local scale is reset to
            // make the effect take on the Selector's scale.
            UnlockEffectObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else NEC.SetActive(true);

    }

    public void KnifeBuy()
    {
        // Same flow as BaseballBatBuy, except that CustomizeManager.Update sets the Selector's
        // unlocked flag.
        if (CoinManager.GetComponent<CoinManager>().AllCoins >= 100)
        {
            Instantiate(ItemBuy, this.transform.position, Quaternion.identity);
            CustomizeManager.GetComponent<CustomizeManager>().KnifeUnlocked = true;
            CoinManager.GetComponent<CoinManager>().AllCoins -= 100;
            GameObject UnlockEffectObj = Instantiate(UnlockEffect, Selector.transform.position, Quaternion.identity);
            UnlockEffectObj.transform.parent = CustomizePage.transform;
            UnlockEffectObj.transform.parent = Selector.transform;
            // As above, the local scale is reset after parenting so the effect matches the
            // Selector's scale.
            UnlockEffectObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else NEC.SetActive(true);
    }

    public void WineBottleBuy()
    {
        // Same steps as KnifeBuy, setting the wine bottle flag.
        if (CoinManager.GetComponent<CoinManager>().AllCoins >= 100)
        {
            Instantiate(ItemBuy, this.transform.position, Quaternion.identity);
            CustomizeManager.GetComponent<CustomizeManager>().WineBottleUnlocked = true;
            CoinManager.GetComponent<CoinManager>().AllCoins -= 100;
            GameObject UnlockEffectObj = Instantiate(UnlockEffect, Selector.transform.position, Quaternion.identity);
            UnlockEffectObj.transform.parent = CustomizePage.transform;
            UnlockEffectObj.transform.parent = Selector.transform;
            UnlockEffectObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else NEC.SetActive(true);
    }

    public void TennisRacketBuy()
    {
        // Same steps as KnifeBuy, setting the tennis racket flag.
        if (CoinManager.GetComponent<CoinManager>().AllCoins >= 100)
        {
            Instantiate(ItemBuy, this.transform.position, Quaternion.identity);
            CustomizeManager.GetComponent<CustomizeManager>().TennisRacketUnlocked = true;
            CoinManager.GetComponent<CoinManager>().AllCoins -= 100;
            GameObject UnlockEffectObj = Instantiate(UnlockEffect, Selector.transform.position, Quaternion.identity);
            UnlockEffectObj.transform.parent = CustomizePage.transform;
            UnlockEffectObj.transform.parent = Selector.transform;
            UnlockEffectObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else NEC.SetActive(true);
    }

    public void SandwichBuy()
    {
        // Same steps as KnifeBuy, setting the sandwich flag.
        if (CoinManager.GetComponent<CoinManager>().AllCoins >= 100)
        {
            Instantiate(ItemBuy, this.transform.position, Quaternion.identity);
            CustomizeManager.GetComponent<CustomizeManager>().SandwichUnlocked = true;
            CoinManager.GetComponent<CoinManager>().AllCoins -= 100;
            GameObject UnlockEffectObj = Instantiate(UnlockEffect, Selector.transform.position, Quaternion.identity);
            UnlockEffectObj.transform.parent = CustomizePage.transform;
            UnlockEffectObj.transform.parent = Selector.transform;
            UnlockEffectObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else NEC.SetActive(true);
    }

    public void ShakeCupBuy()
    {
        // Same steps as KnifeBuy, setting the shake cup flag.
        if (CoinManager.GetComponent<CoinManager>().AllCoins >= 100)
        {
            Instantiate(ItemBuy, this.transform.position, Quaternion.identity);
            CustomizeManager.GetComponent<CustomizeManager>().ShakeCupUnlocked = true;
            CoinManager.GetComponent<CoinManager>().AllCoins -= 100;
            GameObject UnlockEffectObj = Instantiate(UnlockEffect, Selector.transform.position, Quaternion.identity);
            UnlockEffectObj.transform.parent = CustomizePage.transform;
            UnlockEffectObj.transform.parent = Selector.transform;
            UnlockEffectObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else NEC.SetActive(true);
    }
}
