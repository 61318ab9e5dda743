// Stands in for Unity's orthographic Camera; it renders nothing.
namespace UnityEngine;

public class Camera : Component
{
    /// <summary>
    /// Half the height of the view, in world units.
    /// </summary>
    public float orthographicSize = 5;

    public Vector3 ScreenToWorldPoint(Vector3 point)
    {
        float halfWidth = orthographicSize * Screen.width / Screen.height;
        return transform.position + new Vector3((point.x / Screen.width * 2 - 1) * halfWidth, (point.y / Screen.height * 2 - 1) * orthographicSize, point.z);
    }
}
