// Stands in for Unity's MonoBehaviour: Awake, Start and Update are found by name, private or not, on
// the most derived class that declares them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Component
{
    static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

    internal bool started;

    internal void Send(string message)
    {
        MethodInfo method;
        if (!messages.TryGetValue((GetType(), message), out method))
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                method = type.GetMethod(message, flags, null, System.Type.EmptyTypes, null);
            }
            messages[(GetType(), message)] = method;
        }
        if (method != null)
        {
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
