// Stands in for Unity's Component: a part of a GameObject, sharing its name and Transform.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public override string name
    {
        get { return gameObject.name; }
        set { gameObject.name = value; }
    }

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }

    internal override void DestroyNow()
    {
        destroyed = true;
        gameObject.components.Remove(this);
    }
}
