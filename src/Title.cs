using UnityEngine;

using UnityEngine.UI;



public class Title : MonoBehaviour

{



    // Start is called before the first frame update

    void Start()

    {

        // Places the title 200 pixels above the screen centre, so its offset differs with screen
        // density.
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2 + 200, Camera.main.nearClipPlane));

    }



    // Update is called once per frame

    void Update()

    {



    }

}
