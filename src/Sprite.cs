using UnityEngine;

/// <summary>
/// A quad of a given size on its own GameObject, centred on it, showing a rectangle of a
/// material's texture.
/// </summary>
public class Sprite : MonoBehaviour
{
    Mesh mesh;
    MeshRenderer meshRenderer;

    public bool visible
    {
        get { return meshRenderer.enabled; }
        set { meshRenderer.enabled = value; }
    }

    public static Sprite Create(Transform parent, Vector3 position, Vector2 size, Material material)
    {
        Sprite sprite = Utils.Create<Sprite>(parent, position);
        sprite.mesh = new Mesh();
        // Corners bottom left, bottom right, top left, top right, in clockwise triangles.
        sprite.mesh.vertices = new Vector3[]
        {
            new Vector3(-size.x / 2, -size.y / 2),
            new Vector3(size.x / 2, -size.y / 2),
            new Vector3(-size.x / 2, size.y / 2),
            new Vector3(size.x / 2, size.y / 2)
        };
        sprite.mesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
        sprite.SetUV(new Rect(0, 0, 1, 1));
        sprite.gameObject.AddComponent<MeshFilter>().mesh = sprite.mesh;
        sprite.meshRenderer = sprite.gameObject.AddComponent<MeshRenderer>();
        sprite.meshRenderer.material = material;
        return sprite;
    }

    public static Sprite Create(Transform parent, Vector2 size, TexturePacker.Frame frame)
    {
        Sprite sprite = Create(parent, Vector3.zero, size, frame.material);
        sprite.SetUV(frame.uv);
        return sprite;
    }

    public void SetUV(Rect uv)
    {
        mesh.uv = new Vector2[]
        {
            new Vector2(uv.x, uv.y),
            new Vector2(uv.x + uv.width, uv.y),
            new Vector2(uv.x, uv.y + uv.height),
            new Vector2(uv.x + uv.width, uv.y + uv.height)
        };
    }
}
