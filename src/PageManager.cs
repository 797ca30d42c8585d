using UnityEngine;

public class PageManager : MonoBehaviour
{
    public bool GameIsPaused;

    // The pause button's On Click.
    public void PauseGame()
    {
        GameIsPaused = true;
    }

    // The resume button's On Click.
    public void ResumeGame()
    {
        GameIsPaused = false;
    }
}
