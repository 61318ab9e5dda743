// Stands in for Unity's Touch: a finger on the screen, in pixels from the bottom left.
namespace UnityEngine;

public struct Touch
{
    public int fingerId;
    public TouchPhase phase;
    public Vector2 position;
}
