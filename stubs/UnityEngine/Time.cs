// Stands in for Unity's Time; Host.Frame sets deltaTime.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
}
