using UnityEngine;

/// <summary>
/// Sits on the main camera: keeps its half-height and, each frame, the touches read from Input,
/// each with its world position through the camera and that of the frame before.
/// </summary>
public class Control : MonoBehaviour
{
    public static float cameraHeight;
    public static int activeTouchCount;
    public static TouchInfo[] activeTouches = new TouchInfo[0];

    Camera viewCamera;

    void Awake()
    {
        viewCamera = GetComponent<Camera>();
        cameraHeight = viewCamera.orthographicSize;
    }

    void Update()
    {
        TouchInfo[] touches = new TouchInfo[Input.touchCount];
        for (int i = 0; i < touches.Length; i++)
        {
            Touch touch = Input.GetTouch(i);
            touches[i].id = touch.fingerId;
            touches[i].state = StateOf(touch.phase);
            touches[i].screenPosition = touch.position;
            touches[i].position = viewCamera.ScreenToWorldPoint(touch.position);
            touches[i].previosPosition = touches[i].position;
            for (int j = 0; j < activeTouchCount; j++)
            {
                if (activeTouches[j].id == touch.fingerId)
                {
                    touches[i].previosPosition = activeTouches[j].position;
                }
            }
        }
        activeTouches = touches;
        activeTouchCount = touches.Length;
    }

    static TouchState StateOf(TouchPhase phase)
    {
        switch (phase)
        {
            case TouchPhase.Began:
                return TouchState.Begin;
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                return TouchState.End;
            default:
                return TouchState.Touch;
        }
    }
}
