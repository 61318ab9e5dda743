// Stands in for Unity's player loop. Not Unity's API: what the host program (play/) and the tests call
// to run frames, give input and clear the scene.
using System.Collections.Generic;

namespace UnityEngine;

public static class Host
{
    internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    internal static HashSet<GameObject> objects = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
    internal static List<Object> destroyQueue = new List<Object>();
    internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
    internal static Touch[] touches = new Touch[0];

    public static bool quitCalled { get; internal set; }

    /// <summary>
    /// The keys held and the touches of the next frame.
    /// </summary>
    public static void SetInput(IEnumerable<KeyCode> keysHeld, params Touch[] frameTouches)
    {
        keys = new HashSet<KeyCode>(keysHeld);
        touches = frameTouches;
    }

    /// <summary>
    /// Start for each behaviour that has not had it, Update for each started one, then what was
    /// given to Destroy goes. A behaviour given to Destroy gets no more calls.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        for (int i = 0; i < behaviours.Count; i++)
        {
            if (!behaviours[i].started && !behaviours[i].pending)
            {
                behaviours[i].started = true;
                behaviours[i].Send("Start");
            }
        }
        int count = behaviours.Count;
        for (int i = 0; i < count; i++)
        {
            if (behaviours[i].started && !behaviours[i].pending)
            {
                behaviours[i].Send("Update");
            }
        }
        foreach (Object item in destroyQueue)
        {
            item.DestroyNow();
        }
        destroyQueue.Clear();
        behaviours.RemoveAll(behaviour => behaviour.destroyed);
    }

    /// <summary>
    /// Destroys every object at once and forgets the input, for a new scene.
    /// </summary>
    public static void Clear()
    {
        foreach (GameObject item in new List<GameObject>(objects))
        {
            item.DestroyNow();
        }
        behaviours.Clear();
        destroyQueue.Clear();
        keys.Clear();
        touches = new Touch[0];
        quitCalled = false;
    }
}
