/*
 * Plays turns in the bare arena against one unit made with Utils.Create. The unit steps next to
 * the hero and strikes it for 4. The hero strikes the unit for 5 a turn, and the unit stays on its
 * cell at life 0 and is removed only once its life falls below 0.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
    [Fact]
    public void WolfTwoCellsAwayComesToTheHeroAndStrikes()
    {
        Scene.BuildArena();
        Unit wolf = Scene.level.AddUnit(4, 2, Utils.Create<Unit>(Scene.level.transform));
        Scene.Frames(1);

        // The hero pushes against the outer wall, so each press is a turn in which it stays.
        Scene.Turn(KeyCode.A);
        Assert.Equal(new Coordinate(3, 2), wolf.position);
        Assert.Equal(100, Scene.hero.life);

        Scene.Turn(KeyCode.A);
        // 100 - 4 = 96, reported both by the text effect and by the life line.
        Assert.Equal(96, Scene.hero.life);
        Assert.Contains("TextEffect: -4", Scene.output.ToString());
        Assert.Contains("life: 96/100", Scene.output.ToString());
    }

    [Fact]
    public void HeroStrikesAWolfThatLivesAtZeroAndIsGoneBelowIt()
    {
        Scene.BuildArena();
        Unit wolf = Scene.level.AddUnit(3, 2, Utils.Create<Unit>(Scene.level.transform));
        Scene.Frames(1);

        Scene.Turn(KeyCode.D);
        // One strike of 5 leaves 5, so the unit began at 10.
        Assert.Equal(5, wolf.life);
        Assert.Contains("TextEffect: -5", Scene.output.ToString());

        Scene.Turn(KeyCode.D);
        Assert.Equal(0, wolf.life);
        Assert.Same(wolf, Scene.Cells()[3, 2].unit);

        Scene.Turn(KeyCode.D);
        Scene.Frames(1);
        // The engine's == reports a destroyed object as null.
        Assert.True(wolf == null);
        Assert.True(Scene.Cells()[3, 2].unit == null);
        Assert.Equal(new Coordinate(2, 2), Scene.hero.position);
    }
}
