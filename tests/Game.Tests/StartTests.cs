/*
 * Checks the start of play and the level generator. The built scene puts the hero at (2, 2) with
 * tiles near it and monsters only on floor. One D or RightArrow press moves the hero a cell unless
 * a wall is in the way, and the level slides to follow. Generation repeats for the same seed, rims
 * the map with abyss and numbers doors in scan order.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartPutsTheHeroAtTwoTwoWithTilesAroundItAndMonstersOnFloor()
    {
        Scene.Build(3);
        Scene.Frames(10);

        Level.LevelCell[,] cells = Scene.Cells();
        Assert.Equal(new Coordinate(2, 2), Scene.hero.position);
        Assert.Same(Scene.hero, cells[2, 2].unit);
        Assert.True(cells[2, 2].tile != null && cells[12, 12].tile != null);
        // The far corner has no tile, unlike the cells near the hero.
        Assert.True(cells[39, 39].tile == null);
        int monsters = 0;
        foreach (Level.LevelCell cell in cells)
        {
            if (cell.unit != null && cell.unit != Scene.hero)
            {
                Assert.Equal(LevelType.Floor, cell.type);
                monsters++;
            }
        }
        Assert.True(monsters > 0);
        Assert.Contains("life: 100/100", Scene.output.ToString());
    }

    [Fact]
    public void DHeldForAFrameMovesTheHeroOneCellRightButNotIntoAWallAndTheLevelFollows()
    {
        Scene.BuildArena();

        Scene.Turn(KeyCode.D);
        Assert.Equal(new Coordinate(3, 2), Scene.hero.position);
        Assert.Same(Scene.hero, Scene.Cells()[3, 2].unit);

        Scene.Frames(150);
        // After 150 frames, two and a half seconds, the level has slid to about -3 tiles, so the
        // hero's column 3 sits at the origin of the level's parent.
        Assert.InRange(Scene.level.transform.localPosition.x, -3 * Tile.TILE_SIZE - 0.15f, -3 * Tile.TILE_SIZE + 0.15f);

        Scene.Cells()[4, 2].type = LevelType.Wall;
        Scene.Turn(KeyCode.RightArrow);
        Assert.Equal(new Coordinate(3, 2), Scene.hero.position);
    }

    [Fact]
    public void LevelGeneratorRepeatsItsSeedWithAnAbyssBorderAndDoorsNumberedInScanOrder()
    {
        Level.LevelCell[,] first = LevelGenerator.GenerateLevel(40, 40, 7);
        Level.LevelCell[,] again = LevelGenerator.GenerateLevel(40, 40, 7);
        int doors = 0;
        for (int x = 0; x < 40; x++)
        {
            for (int y = 0; y < 40; y++)
            {
                Assert.Equal(first[x, y].type, again[x, y].type);
                Assert.Equal(first[x, y].parameter, again[x, y].parameter);
                if (x == 0 || y == 0 || x == 39 || y == 39)
                {
                    Assert.Equal(LevelType.Abyss, first[x, y].type);
                }
                if (first[x, y].type == LevelType.ClosedDoor)
                {
                    // The loops run x outer and y inner, which gives the scan order. The seventh
                    // door found, n = 6, gets 6 % 6 = 0, and more than six doors ensures this wrap
                    // happens.
                    Assert.Equal(doors % 6, first[x, y].parameter);
                    doors++;
                }
            }
        }
        Assert.True(doors > 6);

        Level.LevelCell[,] plain = LevelGenerator.CreateDefaultLevel(10, 10, 7);
        Assert.Equal(LevelType.ClosedDoor, plain[3, 3].type);
        // A default 10 by 10 level always has door number 3 at (3, 3).
        Assert.Equal(3, plain[3, 3].parameter);
    }
}
