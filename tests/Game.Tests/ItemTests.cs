/*
 * Covers pickup, icon placement and keys. Walking onto a cell moves its items into the first free
 * inventory slots and their icons into the interface row. An item on a cell whose tile was
 * destroyed gets its icon back on the remade tile. A key opens only the closed door whose
 * parameter equals its number, and the bump that opens the door costs the hero its step.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
    [Fact]
    public void HeroPicksUpWhatFitsAndTheIconsStandInTheRow()
    {
        Scene.BuildArena();
        Key key = new Key(2);
        LifeElixir elixir = new LifeElixir();
        Scene.level.AddItems(3, 2, key, elixir);

        Scene.Turn(KeyCode.D);
        // Slot 0 is already filled, since the test reads its icon, so the key and the elixir take
        // slots 1 and 2.
        Assert.Same(key, Scene.hero.inventory[1]);
        Assert.Same(elixir, Scene.hero.inventory[2]);
        // A cell emptied of all its items reports null rather than an empty collection.
        Assert.Null(Scene.level.GetItemsOnCell(3, 2));
        Transform first = Scene.Field<Sprite>(Scene.hero.inventory[0], "icon").transform;
        Transform keyIcon = Scene.Field<Sprite>(key, "icon").transform;
        Transform elixirIcon = Scene.Field<Sprite>(elixir, "icon").transform;
        Assert.NotNull(keyIcon.parent.GetComponent<GameInterface>());
        Assert.Same(keyIcon.parent, elixirIcon.parent);
        Assert.Same(keyIcon.parent, first.parent);
        Assert.Equal(first.localPosition.y, elixirIcon.localPosition.y);
        Assert.True(first.localPosition.x < keyIcon.localPosition.x && keyIcon.localPosition.x < elixirIcon.localPosition.x);

        // Only slot 3 stays free, so of the two keys only Key(4) is picked up and Key(5) is left
        // lying on the cell.
        for (int i = 4; i < Scene.hero.inventory.Length; i++)
        {
            Scene.hero.inventory[i] = new LifeElixir();
        }
        Key left = new Key(5);
        Scene.level.AddItems(4, 2, new Key(4), left);
        Scene.Turn(KeyCode.D);
        Assert.Equal(new Item[] { left }, Scene.level.GetItemsOnCell(4, 2));
    }

    [Fact]
    public void IconIsMadeAgainOnTheNewTileWhenItsTileWasDestroyed()
    {
        Scene.BuildArena();
        LifeElixir elixir = new LifeElixir();
        Scene.level.AddItems(5, 5, elixir);
        Object.Destroy(Scene.Cells()[5, 5].tile.gameObject);
        // The tile goes at the end of the first frame, and the level makes it again in the second.
        Scene.Frames(2);

        // The turn only lets the level refresh its items; the elixir at (5, 5) is far from the
        // hero and stays where it is.
        Scene.Turn(KeyCode.A);
        Sprite icon = Scene.Field<Sprite>(elixir, "icon");
        Assert.True(icon != null);
        Assert.Same(Scene.Cells()[5, 5].tile.transform, icon.transform.parent);
    }

    [Fact]
    public void KeyOpensOnlyTheDoorsOfItsNumber()
    {
        Scene.BuildArena();
        Scene.hero.inventory[1] = new Key(2);
        Level.LevelCell[,] cells = Scene.Cells();
        cells[3, 2].type = LevelType.ClosedDoor;
        cells[3, 2].parameter = 2;
        cells[4, 2].type = LevelType.ClosedDoor;
        cells[4, 2].parameter = 4;

        Scene.Turn(KeyCode.D);
        Assert.Equal(LevelType.Floor, cells[3, 2].type);
        // Opening the door took the turn, so the hero is still at (2, 2).
        Assert.Equal(new Coordinate(2, 2), Scene.hero.position);
        Assert.Contains("door", Scene.output.ToString());

        Scene.Turn(KeyCode.D);
        Assert.Equal(new Coordinate(3, 2), Scene.hero.position);

        Scene.Turn(KeyCode.D);
        Assert.Equal(LevelType.ClosedDoor, cells[4, 2].type);
        Assert.Equal(new Coordinate(3, 2), Scene.hero.position);
    }
}
