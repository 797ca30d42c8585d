/*
 * Drives a falling tool box: it scores a point and destroys itself once it drops below the screen,
 * hides itself while the game is paused or over, and plays an appear animation when first seen.
 */
using UnityEngine;



public class ToolBoxScript : MonoBehaviour

{

    Animator M_Animator;

    Camera MCamera;

    public GameObject CoinManager;

    public GameObject PageManager;

    public GameObject GameplayManager;



    // Start is called before the first frame update

    void Start()

    {

        // All three references go to the object tagged MainCamera, replacing inspector values.
        PageManager = GameObject.FindGameObjectWithTag("MainCamera");

        GameplayManager = GameObject.FindGameObjectWithTag("MainCamera");

        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");

        M_Animator = gameObject.GetComponent<Animator>();

    }



    // Update is called once per frame

    void Update()

    {

        // Viewport y = 0 is the bottom edge of the camera view, so this world y marks the bottom
        // of the screen.
        var positionOffscreenBot = Camera.main.ViewportToWorldPoint(new Vector3(1, 0));



        if (transform.position.y < positionOffscreenBot.y)
        {
            CoinManager.GetComponent<CoinManager>().AddPoint();
            // Destroy takes effect at the end of the frame, so the pause check below still runs
            // this frame.
            Destroy(gameObject);
        }



        if (PageManager.GetComponent<PageManager>().GameIsPaused || GameplayManager.GetComponent<GamePlayManager>().GameOver)

        {

            gameObject.SetActive(false);

        }



    }



    void OnBecameVisible()

    {

        M_Animator.SetTrigger("SetToolBoxVisible");

    }

}
