/*
 * Moves a spawned diamond toward the object named AllDiamond after playing its effect; on arrival
 * it adds one to the main camera's CoinManager and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Diamond : MonoBehaviour
{
    public Transform DiamondTarget;
    GameObject CoinManager;
    public GameObject CoinEffect;
    // Start is called before the first frame update
    void Start()
    {
        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");
       
        DiamondTarget = GameObject.Find("AllDiamond").transform;
        
        Instantiate(CoinEffect, transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, DiamondTarget.position, 5 * Time.deltaTime);
        // MoveTowards never overshoots, so exact equality is reached and each diamond counts once.
        if (transform.position == DiamondTarget.position){
            CoinManager.GetComponent<CoinManager>().AllDiamond += 1 ;
            
            Destroy(gameObject);
        }
    }
}
