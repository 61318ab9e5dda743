using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state (Hero.instance, Level.turnDelta, the engine's scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as play/ does: the scene of Play.BuildScene with a fixed seed, frames at 60 a
/// second, keys and taps. What the stand-in writes to standard output is kept in output.
/// </summary>
public static class Scene
{
    public static StringWriter output;

    public static Hero hero
    {
        get { return Hero.instance; }
    }

    public static Level level
    {
        get { return Level.instance; }
    }

    public static void Build(int seed)
    {
        Host.Clear();
        Level.turnDelta = 0;
        output = new StringWriter();
        System.Console.SetOut(output);
        UnityEngine.Random.seed = seed;
        Play.BuildScene();
        Frames(1);
    }

    /// <summary>
    /// A generated level with cells 2 to 12 each way made bare floor, the hero alone at (2, 2).
    /// </summary>
    public static void BuildArena()
    {
        Build(1);
        Level.LevelCell[,] cells = Cells();
        for (int x = 2; x <= 12; x++)
        {
            for (int y = 2; y <= 12; y++)
            {
                cells[x, y].type = LevelType.Floor;
                cells[x, y].items = null;
                if (cells[x, y].unit != null && cells[x, y].unit != hero)
                {
                    Object.Destroy(cells[x, y].unit.gameObject);
                }
            }
        }
        Frames(1);
    }

    public static Level.LevelCell[,] Cells()
    {
        return Field<Level.LevelCell[,]>(level, "cell");
    }

    /// <summary>
    /// A private field of an object, or a static one of a type.
    /// </summary>
    public static T Field<T>(object target, string name)
    {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        FieldInfo field = null;
        for (System.Type type = target as System.Type ?? target.GetType(); field == null; type = type.BaseType)
        {
            field = type.GetField(name, flags);
        }
        return (T) field.GetValue(target is System.Type ? null : target);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(Play.FRAME_TIME);
        }
    }

    /// <summary>
    /// Keys held for one frame, then frames until the turn that they start has ended.
    /// </summary>
    public static void Turn(params KeyCode[] keys)
    {
        Host.SetInput(keys);
        Frames(1);
        Host.SetInput(new KeyCode[0]);
        while (Level.turnDelta > 0)
        {
            Frames(1);
        }
    }

    /// <summary>
    /// A touch at the screen point over a world point: it begins in one frame and ends in the next.
    /// </summary>
    public static void Tap(Vector3 world)
    {
        Touch touch = new Touch();
        touch.position = new Vector2((world.x / (Control.cameraHeight * Screen.width / Screen.height) + 1) * Screen.width / 2,
            (world.y / Control.cameraHeight + 1) * Screen.height / 2);
        Host.SetInput(new KeyCode[0], touch);
        Frames(1);
        touch.phase = TouchPhase.Ended;
        Host.SetInput(new KeyCode[0], touch);
        Frames(1);
        Host.SetInput(new KeyCode[0]);
    }

    public static Vector3 WorldPoint(int x, int y)
    {
        return level.transform.position + new Vector3(x, y) * Tile.TILE_SIZE;
    }
}
