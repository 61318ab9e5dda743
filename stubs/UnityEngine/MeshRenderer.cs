// Stands in for Unity's MeshRenderer; it draws nothing.
namespace UnityEngine;

public class MeshRenderer : Component
{
    public Material material;
    public bool enabled = true;
}
