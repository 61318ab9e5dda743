// Stands in for Unity's Screen: the 800 by 600 pixels that the stand-in pretends to show.
namespace UnityEngine;

public static class Screen
{
    public static int width = 800;
    public static int height = 600;
}
