/*
 * Sets the main camera's orthographic size once at start, from the horizontal gap between the left
 * and right objects plus the offset.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject left, right;
    public float offset;
    // Use this for initialization
    void Start()
    {
        resizeCamera();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void resizeCamera()
    {
        // Visible world width is twice the orthographic size times the aspect ratio; for example,
        // size 5 on 1080x1920 gives 5.625.
        float value = Camera.main.orthographicSize * 2.0f * Screen.width / Screen.height;
        float width = Mathf.Abs(right.transform.position.x - left.transform.position.x) + offset;
        float oneBrickWidth = value / 5;
        // The width is divided by a fifth of the visible width, so a width of 9 gives 9 / 1.125 =
        // 8.
        float newHeight = width / oneBrickWidth;
        Camera.main.orthographicSize = newHeight;
    }
}
