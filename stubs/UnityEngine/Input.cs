// Stands in for Unity's Input: the keys held and the touches that Host.SetInput gave this frame.
namespace UnityEngine;

public static class Input
{
    public static int touchCount
    {
        get { return Host.touches.Length; }
    }

    public static bool GetKey(KeyCode key)
    {
        return Host.keys.Contains(key);
    }

    public static Touch GetTouch(int index)
    {
        return Host.touches[index];
    }
}
