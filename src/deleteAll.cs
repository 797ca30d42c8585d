using UnityEngine;

public class deleteAll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Erases every saved PlayerPrefs value at scene start: coins, best score, unlocks,
        // selections and the ad countdown.
        PlayerPrefs.DeleteAll();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
