/*
 * Controls a hanging item: it detects when the item tips too far or has lost its hinge, sends it
 * falling and flags the hand's game over, and ends the game when the item leaves the screen. Start
 * points all three manager references at the object tagged MainCamera. Update then checks the tilt
 * and the joint every frame. Touching coin or diamond triggers collects them through CoinManager.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



public class ItemBecameInvisible : MonoBehaviour

{

    public GameObject GameplayManager;

    public GameObject PageManager;

    public GameObject CoinManager;

    GameObject Hand;

    public GameObject StarPrefab;

    public GameObject HitCircle;

    public GameObject HitScreen;

    public GameObject GameOverSFX;

    public Transform DiamondTarget;

    public Vector3 Angle;

    public Animator CameraShake;



    // Use this for initialization

    void Start()

    {

        // These lookups replace any references set in the inspector, so a scene needs objects
        // tagged Hand and MainCamera.
        Hand = GameObject.FindGameObjectWithTag("Hand");

        CoinManager = GameObject.FindGameObjectWithTag("MainCamera");

        PageManager = GameObject.FindGameObjectWithTag("MainCamera");

        GameplayManager = GameObject.FindGameObjectWithTag("MainCamera");

    }



    // Update is called once per frame

    void Update()

    {

        Angle = transform.rotation.eulerAngles;

        // Euler z runs from 0 to 360, so this range means tipped 80 degrees or more either way: z
        // = 90 qualifies, while z = 350 (tilted 10 degrees back) does not.
        if (Angle.z >= 80 && Angle.z <= 280)

        {

            // The joint is only disabled here, not removed, so the missing-hinge branch below does
            // not fire because of this step.
            if (GetComponent<HingeJoint2D>() != null)

            {

                GetComponent<HingeJoint2D>().enabled = false;

            }

            GetComponent<Rigidbody2D>().gravityScale = 8;

            HitScreen.SetActive(true);

        }



        // The collider is turned off and on again every frame.
        gameObject.GetComponent<SVGImporter.SVGCollider2D>().enabled = false;

        gameObject.GetComponent<SVGImporter.SVGCollider2D>().enabled = true;



        // This runs only when no HingeJoint2D component exists. If the angle branch also ran this
        // frame, this lower gravity of 7 overrides its 8.
        if (GetComponent<HingeJoint2D>() == null)

        {

            HitScreen.SetActive(true);

            Hand.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            Hand.GetComponent<HandController>().Gameover = true;

            GetComponent<Rigidbody2D>().gravityScale = 7;

        }

    }



    void OnBecameVisible()

    {

        HitScreen.SetActive(false);

        gameObject.GetComponent<SVGImporter.SVGCollider2D>().enabled = false;

        gameObject.GetComponent<SVGImporter.SVGCollider2D>().enabled = true;

    }



    IEnumerator OnBecameInvisible()

    {

        // If the game is paused when the item leaves view, no game over starts.
        if (!PageManager.GetComponent<PageManager>().GameIsPaused && GameplayManager != null)

        {

            Instantiate(GameOverSFX, transform.position, Quaternion.identity);

            CameraShake.SetBool("ShakeCam", true);

            HitScreen.SetActive(true);

            // Shake, sound and hit screen show for one second before GameOverFunction is called.
            yield return new WaitForSeconds(1);

            GameplayManager.GetComponent<GamePlayManager>().GameOverFunction();

        }

    }



    IEnumerator OnTriggerEnter2D(Collider2D other)

    {

        if (other.gameObject.tag == "Coin")

        {

            CoinManager.GetComponent<CoinManager>().AddCoin();

            other.gameObject.SetActive(false);

            Instantiate(StarPrefab, other.gameObject.transform.position, Quaternion.identity);



            yield return new WaitForSeconds(1);

            yield return new WaitForSeconds(1);



        }



        if (other.gameObject.tag == "Diamond")

        {

            CoinManager.GetComponent<CoinManager>().AddDiamond();

            other.gameObject.SetActive(false);

            Instantiate(StarPrefab, other.gameObject.transform.position, Quaternion.identity);

            // MoveTowards moves the item toward DiamondTarget by at most 5 world units in this
            // single step.
            transform.position = Vector3.MoveTowards(transform.position, DiamondTarget.position, 5f);



            yield return new WaitForSeconds(1);

            yield return new WaitForSeconds(1);



        }



    }



    private void OnCollisionEnter2D(Collision2D collision)

    {

        if (collision.gameObject.tag == "Obstacle")

        {

        }

    }

}
