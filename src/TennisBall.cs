/*
 * Fires a ball: it waits one second, then pushes the ball along its right axis every frame until
 * it hits the player or hand. After that it falls with gravity, and it is destroyed two seconds
 * after leaving view.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



public class TennisBall : MonoBehaviour

{

    public Rigidbody2D R2D;

    public Collider2D C2D;

    bool Collided;

    public bool Shoot;

    public int BallSpeed;



    // Start is called before the first frame update

    IEnumerator Start()

    {

        BallSpeed = 5;

        yield return new WaitForSeconds(1);

        // The body can only respond to forces once it is dynamic, so the first second's pushes
        // have no effect.
        R2D.bodyType = RigidbodyType2D.Dynamic;

    }



    // Update is called once per frame

    void Update()

    {

        if (Shoot)

        {

        }



        if (!Collided)

        {

            // Force is added every frame, so speed keeps building until a collision.
            R2D.AddForce(transform.right * BallSpeed);

        }

    }



    void OnCollisionEnter2D(Collision2D other)

    {

        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Hand")

        {

            Collided = true;

            // With its collider off, the ball falls through everything once it has been hit.
            C2D.enabled = false;

            R2D.gravityScale = 1f;

        }

    }



    IEnumerator OnBecameInvisible()

    {

        yield return new WaitForSeconds(2f);

        Destroy(gameObject);

    }

}
