// Stands in for Unity's GameObject: a Transform and the components added to it. AddComponent runs a
// behaviour's Awake at once.
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();

    public Transform transform { get; }

    public GameObject()
    {
        name = "New Game Object";
        transform = new Transform();
        transform.gameObject = this;
        components.Add(transform);
        Host.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component
    {
        T component = (T) System.Activator.CreateInstance(typeof(T), true);
        component.gameObject = this;
        components.Add(component);
        MonoBehaviour behaviour = component as MonoBehaviour;
        if (behaviour != null)
        {
            Host.behaviours.Add(behaviour);
            // Only Awake is sent; Unity, for an active object, also calls OnEnable right after it.
            behaviour.Send("Awake");
        }
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        foreach (Component component in components)
        {
            if (component is T)
            {
                return (T) component;
            }
        }
        return null;
    }

    internal override void DestroyNow()
    {
        if (destroyed)
        {
            return;
        }
        destroyed = true;
        Host.objects.Remove(this);
        foreach (Component component in components)
        {
            // No OnDestroy is sent to behaviours here, unlike Unity.
            component.destroyed = true;
        }
        foreach (Transform child in transform.children.ToArray())
        {
            child.gameObject.DestroyNow();
        }
        transform.parent = null;
    }
}
