// Stands in for Unity's Application: Quit only tells the host, through Host.quitCalled.
namespace UnityEngine;

public static class Application
{
    public static void Quit()
    {
        Host.quitCalled = true;
    }
}
