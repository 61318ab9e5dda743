// Stands in for Unity's Transform: a position relative to a parent, with no rotation or scale.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Vector3 localPosition;

    public Vector3 position
    {
        get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
        set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
    }

    /// <summary>
    /// Keeps the world position, as Unity does.
    /// </summary>
    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            Vector3 world = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = value;
            if (value != null)
            {
                value.children.Add(this);
            }
            position = world;
        }
    }
}
