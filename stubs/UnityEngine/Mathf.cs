// Stands in for Unity's Mathf.
namespace UnityEngine;

public static class Mathf
{
    public static int Abs(int value)
    {
        return System.Math.Abs(value);
    }

    public static float Abs(float value)
    {
        return System.Math.Abs(value);
    }

    public static float Floor(float value)
    {
        return (float) System.Math.Floor(value);
    }

    public static float Round(float value)
    {
        return (float) System.Math.Round(value);
    }
}
