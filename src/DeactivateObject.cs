/*
 * Hides the object this component is attached to when NECDeactiveta is called.
 */
using UnityEngine;

public class DeactivateObject : MonoBehaviour
{
    public void NECDeactiveta()
    {
        gameObject.SetActive(false);
    }


}
