/*
 * Lets a button spend 100 diamonds from the CoinManager on the main-camera-tagged object, hiding
 * this object on success.
 */
using UnityEngine;
using UnityEngine.UI;
public class DiamondUnlock : MonoBehaviour
{
    GameObject CoinManager;
    public GameObject UnlockableBorder;
    AudioSource ButtonPressSound;
    void Start()
    {
      ButtonPressSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The lookup runs every frame.
        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");
    }
    public void Unlock()
    {
        // Below 100, nothing is deducted and only a log line is written.
        if (CoinManager.GetComponent<CoinManager>().AllDiamond >= 100)
        {
            CoinManager.GetComponent<CoinManager>().AllDiamond -= 100;
            
            gameObject.SetActive(false);
        }
        else{
            Debug.Log("nincs elég gyémántod");
        }
    }
}
