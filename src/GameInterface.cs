using UnityEngine;

/// <summary>
/// What is drawn over the level: the hero's life at the top left of the view and the inventory in
/// a row below it. It takes the items of the hero's cell into the inventory, and taps: one on an
/// elixir in the row drinks it, one on a floor cell walks the hero there.
/// </summary>
public class GameInterface : MonoBehaviour
{
    static GameInterface instance;

    public Level level;
    public Hero hero;

    TextMesh lifeText;

    public static void UpdateLife(int life)
    {
        instance.lifeText.text = life + "/" + instance.hero.maxLife;
    }

    void Awake()
    {
        instance = this;
        lifeText = Utils.Create<TextMesh>(transform);
        lifeText.name = "life";
    }

    void Start()
    {
        lifeText.transform.localPosition = new Vector3(-HalfWidth(), Control.cameraHeight);
        ShowInventory();
    }

    void Update()
    {
        PickUpItems();
        for (int i = 0; i < Control.activeTouchCount; i++)
        {
            if (Control.activeTouches[i].state == TouchState.End)
            {
                Tap(Control.activeTouches[i].position);
            }
        }
    }

    /// <summary>
    /// Moves the items of the hero's cell into the first free slots; what does not fit stays.
    /// </summary>
    void PickUpItems()
    {
        Item[] items = level.GetItemsOnCell(hero.position.x, hero.position.y);
        int taken = 0;
        for (int i = 0; items != null && taken < items.Length && i < hero.inventory.Length; i++)
        {
            if (hero.inventory[i] == null)
            {
                hero.inventory[i] = items[taken];
                taken++;
            }
        }
        if (taken > 0)
        {
            Item[] left = new Item[items.Length - taken];
            System.Array.Copy(items, taken, left, 0, left.Length);
            level.SetItemsOnCell(hero.position.x, hero.position.y, left.Length > 0 ? left : null);
            ShowInventory();
        }
    }

    void Tap(Vector2 point)
    {
        int slot = SlotAt(point);
        if (slot >= 0 && hero.inventory[slot] is LifeElixir)
        {
            hero.inventory[slot].HideIcon();
            hero.inventory[slot] = null;
            hero.life = hero.maxLife;
            UpdateLife(hero.life);
            return;
        }
        Coordinate target = level.GetCursorPosition(point);
        if (level.isFloor(target.x, target.y))
        {
            Direction[] path = level.FindPath(hero.position, target);
            if (path != null)
            {
                hero.MoveToPath(path);
                // Between turns no turn end comes to take the first step, so the hero's is called.
                if (Level.turnDelta == 0)
                {
                    hero.EndTurn();
                }
            }
        }
    }

    void ShowInventory()
    {
        for (int i = 0; i < hero.inventory.Length; i++)
        {
            if (hero.inventory[i] != null)
            {
                hero.inventory[i].ShowIcon(transform, SlotPosition(i));
            }
        }
    }

    Vector3 SlotPosition(int slot)
    {
        return new Vector3(-HalfWidth() + (slot + 0.5f) * Tile.TILE_SIZE, Control.cameraHeight - 1.5f * Tile.TILE_SIZE, -1);
    }

    /// <summary>
    /// The slot under a point of the view, or -1.
    /// </summary>
    int SlotAt(Vector2 point)
    {
        Vector3 first = SlotPosition(0);
        int slot = (int) Mathf.Floor((point.x - first.x) / Tile.TILE_SIZE + 0.5f);
        if (slot < 0 || slot >= hero.inventory.Length || Mathf.Abs(point.y - first.y) > Tile.TILE_SIZE / 2)
        {
            return -1;
        }
        return slot;
    }

    static float HalfWidth()
    {
        return Control.cameraHeight * Screen.width / Screen.height;
    }
}
