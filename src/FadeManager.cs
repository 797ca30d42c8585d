/*
 * Exposes two methods that fire the Animator's FadeOut and FadeIn triggers.
 */
using UnityEngine;
using UnityEngine.UI;
public class FadeManager : MonoBehaviour
{
    public Animator animator;

    void Update()
    {
       
    }
    public void FadeOut()
    {
        animator.SetTrigger("FadeOut");
    }
    public void FadeIn()
    {
        animator.SetTrigger("FadeIn");
    }
}
