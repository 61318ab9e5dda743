using UnityEngine;

/// <summary>
/// A thing that lies on a cell or stands in the hero's inventory, shown by its icon, one tile of
/// the Characters atlas a kind.
/// </summary>
public class Item
{
    Coordinate iconTile;
    Sprite icon;

    protected Item(Coordinate iconTile)
    {
        this.iconTile = iconTile;
    }

    /// <summary>
    /// Makes the icon on the first call and moves it on later ones; makes it again once it went
    /// with a destroyed parent.
    /// </summary>
    public void ShowIcon(Transform parent, Vector3 position)
    {
        if (icon == null)
        {
            icon = Tile.CreateChar(parent, iconTile, position);
        }
        else
        {
            icon.transform.parent = parent;
            icon.transform.localPosition = position;
        }
    }

    public void HideIcon()
    {
        if (icon != null)
        {
            Object.Destroy(icon.gameObject);
        }
    }
}
