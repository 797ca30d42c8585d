/*
 * Drags this object with the mouse while PageManager reports the game unpaused, adding the
 * cursor's offset from the press point to the object's position at press time.
 */
using UnityEngine;

public class HandController : MonoBehaviour
{
    private Vector3 mouseStartPos;
    private Vector3 playerStartPos;
    GameObject PageManager;
    public bool dragging;
    public bool Gameover;
    void Start()
    {
        PageManager = GameObject.FindGameObjectWithTag("MainCamera");
    }

    void Update()
    {
        // Clears the drag flag at the start of each frame once the game is over.
        if (Gameover)
        {
            dragging = false;
        }
        if (PageManager.GetComponent<PageManager>().GameIsPaused == false){
        if (Input.GetMouseButtonDown(0))
        {
            dragging = true;
            
            mouseStartPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            playerStartPos = transform.position;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            dragging = false;
        }

        if (dragging)
        {
            
             Vector3 currentMousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // Example: press at (1,1), cursor at (3,2), start (0,0) gives (2,1).
            Vector3 moveDelta = currentMousePos - mouseStartPos;

            transform.position = playerStartPos + moveDelta;
        }
    
    }
    }
}
