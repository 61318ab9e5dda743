// Stands in for Unity's Mesh: the arrays only.
namespace UnityEngine;

public class Mesh : Object
{
    public Vector3[] vertices;
    public Vector2[] uv;
    public int[] triangles;
}
