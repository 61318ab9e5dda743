// Stands in for Unity's Material; it shades nothing.
namespace UnityEngine;

public class Material : Object
{
    public Texture2D mainTexture;
}
