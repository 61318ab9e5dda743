/*
 * Builds tile and character sprites from a texture atlas split into a 32 by 32 grid, each sprite
 * TILE_SIZE units square.
 */
using UnityEngine;

public class Tile {

    private const float TEXTURE_TILE_SIZE = 0.03125f;
    private const float CORRECTION = (1.0f / 32768.0f);
    public const float TILE_SIZE = 1.6f;

    public Tile() {}

    /// <summary>
    /// Grid cell (x, y) starts at x/32, y/32 of the texture and is shrunk by CORRECTION on each
    /// side, so sampling stays inside the cell; e.g. (2, 1) starts at u 0.0625 + 1/32768.
    /// </summary>
    private static Sprite CreateSprite(Transform transform, Coordinate tileUV, Vector3 position, Material material) {
        Sprite s = Sprite.Create(transform, position, new Vector2(TILE_SIZE, TILE_SIZE), material);
        s.SetUV(new Rect(tileUV.x * TEXTURE_TILE_SIZE + CORRECTION, tileUV.y * TEXTURE_TILE_SIZE + CORRECTION,
            TEXTURE_TILE_SIZE - CORRECTION * 2, TEXTURE_TILE_SIZE - CORRECTION * 2));
        return s;
    }

    public static Sprite CreateChar(Transform transform, Coordinate tileUV, Vector3 position) {
        return CreateSprite(transform, tileUV, position, Resources.Load("Material/Characters") as Material);
    }

    public static Sprite CreateTile(Transform transform, Coordinate tileUV, Vector3 position) {
        return CreateSprite(transform, tileUV, position, Resources.Load("Material/Main") as Material);
    }
}
