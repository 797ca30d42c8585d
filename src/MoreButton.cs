/*
 * Opens a store developer page when its OpenUrl method is called.
 */
using UnityEngine;



public class MoreButton : MonoBehaviour

{

    public void OpenUrl()

    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Ixnevel");

    }

}
