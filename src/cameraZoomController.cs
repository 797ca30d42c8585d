/*
 * Fits the main camera to the screen's aspect ratio. It records the start position, size and
 * aspect, then each frame either resizes the view to keep the starting width or keeps the size and
 * shifts the camera sideways.
 */
using UnityEngine;

public class cameraZoomController : MonoBehaviour
{
    /// <summary>
    /// On an int, this range leaves only -1, 0 and 1, which pick the direction of the shift; 0
    /// keeps the start x and y.
    /// </summary>
    [Range(-1f, 1f)]
    public int adaptPosition;

    private Vector3 cameraPos;
    private float defaultHeight;
    private float defaultAspectRatio;

    public bool maintainWidth = true;
    private float defaultWidth = 5f;

    void Start()
    {
        cameraPos = Camera.main.transform.position;

        defaultAspectRatio = Camera.main.aspect;
        defaultHeight = Camera.main.orthographicSize;
        defaultWidth = Camera.main.aspect * Camera.main.orthographicSize;

        cameraPos = Camera.main.transform.position;
    }
    void Update()
    {
        if (maintainWidth)
        {
            // The stored half-width is 5 × 0.5625 = 2.8125 for a start aspect of 0.5625 and size
            // 5; at aspect 0.5 the size becomes 5.625, and adaptPosition 1 shifts y by 5 − 5.625 =
            // −0.625.
            Camera.main.orthographicSize = defaultWidth / Camera.main.aspect;

            Camera.main.transform.position = cameraPos + new Vector3(0f, adaptPosition * (defaultHeight - Camera.main.orthographicSize), -10f);
        }
        else
        {
            Camera.main.transform.position = cameraPos + new Vector3(adaptPosition * (defaultAspectRatio * Camera.main.orthographicSize - Camera.main.aspect * Camera.main.orthographicSize), 0f, -10f);
        }
    }
}
