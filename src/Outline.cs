/*
 * Plays outline animations through an Animator, using a fade-out trigger and an idle trigger.
 */
using UnityEngine;



public class Outline : MonoBehaviour

{

    public Animator OutlineAnimator;



    public void OutlineAnim()

    {

        OutlineAnimator.SetTrigger("OutlineFadeOut");

    }



    public void IdeAnim()

    {

        // Clearing a pending fade-out first stops it from firing after the switch to idle.
        OutlineAnimator.ResetTrigger("OutlineFadeOut");

        OutlineAnimator.SetTrigger("SetIdleAnim");

    }

}
