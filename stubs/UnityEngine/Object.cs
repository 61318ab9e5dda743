// Stands in for Unity's Object: a name, Destroy at the end of the frame, and equality with null once
// destroyed.
namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    internal bool pending;

    public virtual string name { get; set; }

    /// <summary>
    /// Takes effect at the end of the frame; a GameObject takes its children along.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj != null && !obj.pending)
        {
            obj.pending = true;
            Host.destroyQueue.Add(obj);
        }
    }

    internal virtual void DestroyNow()
    {
        destroyed = true;
    }

    public static bool operator ==(Object a, Object b)
    {
        bool aNull = (object) a == null || a.destroyed;
        bool bNull = (object) b == null || b.destroyed;
        if (aNull || bNull)
        {
            return aNull && bNull;
        }
        return (object) a == (object) b;
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    public override bool Equals(object other)
    {
        return other is Object && this == (Object) other;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
