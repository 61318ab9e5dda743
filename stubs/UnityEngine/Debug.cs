// Stands in for Unity's Debug: Log writes its line to standard output.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message)
    {
        System.Console.WriteLine(message);
    }
}
