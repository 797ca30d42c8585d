/*
 * Moves a spawned coin toward the object named "AllCoin" at 8 units per second. When it arrives,
 * it adds one to AllCoins on the MainCamera-tagged object's CoinManager and destroys itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public Transform target;
    GameObject CoinManager;
    public GameObject CoinEffect;

    


    // Start is called before the first frame update
    void Start()
    {
        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");
        target = GameObject.Find("AllCoin").transform;
        Instantiate(CoinEffect, this.transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, 8 * Time.deltaTime);
        // MoveTowards lands exactly on the target, so this equality is reached.
        if(transform.position == target.position)
        {
            CoinManager.GetComponent<CoinManager>().AllCoins += 1;
            Destroy(this.gameObject);
        }
    }
}
