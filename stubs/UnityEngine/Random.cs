// Stands in for Unity's Random: setting seed makes Range repeat.
namespace UnityEngine;

public static class Random
{
    static System.Random generator = new System.Random();
    static int lastSeed;

    public static int seed
    {
        get { return lastSeed; }
        set
        {
            lastSeed = value;
            generator = new System.Random(value);
        }
    }

    /// <summary>
    /// From min up to max, max excluded.
    /// </summary>
    public static int Range(int min, int max)
    {
        return generator.Next(min, max);
    }
}
