/*
 * Taps the screen over world points. A tap on a wall or on the hero's own cell leaves the hero
 * still. A tap on a floor cell logs a trace and walks the hero there one cell a turn. A tap on the
 * elixir icon drinks it in place.
 */
using UnityEngine;
using Xunit;

public class TouchTests
{
    [Fact]
    public void TapOnAFloorCellWalksTheHeroThereOneCellATurn()
    {
        Scene.BuildArena();
        Scene.Frames(150);
        Scene.Cells()[4, 4].type = LevelType.Wall;

        Scene.Tap(Scene.WorldPoint(4, 4));
        Scene.Tap(Scene.WorldPoint(2, 2));
        Scene.Frames(30);
        Assert.Equal(new Coordinate(2, 2), Scene.hero.position);

        Scene.Tap(Scene.WorldPoint(6, 2));
        Assert.Contains("trace: 6 2", Scene.output.ToString());
        int turns = 0;
        // The frame cap ends the loop if the hero stalls; four steps take it from x 2 to x 6.
        for (int frame = 0; frame < 100 && turns < 5; frame++)
        {
            Coordinate before = Scene.hero.position;
            Scene.Frames(1);
            if (!Scene.hero.position.Equals(before))
            {
                turns++;
                Assert.Equal(new Coordinate(before.x + 1, 2), Scene.hero.position);
            }
        }
        Assert.Equal(4, turns);
        Assert.Equal(new Coordinate(6, 2), Scene.hero.position);
    }

    [Fact]
    public void TapOnTheElixirInTheRowDrinksItWithoutWalking()
    {
        Scene.BuildArena();
        Scene.hero.life = 40;
        Item elixir = Scene.hero.inventory[0];
        Sprite icon = Scene.Field<Sprite>(elixir, "icon");

        Scene.Tap(icon.transform.position);
        // Drinking restores the hero from 40 to the full 100.
        Assert.Equal(100, Scene.hero.life);
        Assert.Null(Scene.hero.inventory[0]);
        Assert.True(icon == null);
        Assert.Contains("life: 100/100", Scene.output.ToString());
        Scene.Frames(30);
        Assert.Equal(new Coordinate(2, 2), Scene.hero.position);
    }
}
