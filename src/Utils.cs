using UnityEngine;

public class Utils
{
    public static T Create<T>(Transform parent) where T : Component
    {
        return Create<T>(parent, Vector3.zero);
    }

    /// <summary>
    /// A new GameObject named after T, under parent at localPosition, with T added; T's Awake sees
    /// it in place.
    /// </summary>
    public static T Create<T>(Transform parent, Vector3 localPosition) where T : Component
    {
        GameObject gameObject = new GameObject();
        gameObject.name = typeof(T).Name;
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = localPosition;
        return gameObject.AddComponent<T>();
    }
}
