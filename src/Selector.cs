using UnityEngine;

/// <summary>
/// On each item and hand button of the shop. CoinUnlock and CustomizeManager set Unlocked;
/// CustomizeManager calls Selection every frame for the selected button.
/// </summary>
public class Selector : MonoBehaviour
{
    public bool Unlocked;
    // Items and hands each have their own selection frame.
    public GameObject SelectionFrame;
    // The buy button that covers a locked item; Broom and Kez have none.
    public GameObject Lock;

    void Update()
    {
        // An owned item is not sold twice, also after a restart.
        if (Unlocked && Lock != null)
        {
            Lock.SetActive(false);
        }
    }

    public void Selection()
    {
        SelectionFrame.transform.position = transform.position;
    }
}
