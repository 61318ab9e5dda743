/*
 * Sets up a play session and then turns keyboard input into game turns. Start builds the level,
 * the hero and the interface, puts the hero at cell (2,2), and scatters 30 wolves, 30 goblins and
 * up to 60 items. Update moves the hero and advances the level one turn for each held direction
 * key.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    Level level;
    Hero hero;
    Vector2 startTouchPosition;

    void Start()
    {
        level = Utils.Create<Level>(this.transform);
        hero = Utils.Create<Hero>(level.transform);
        GameInterface gameInterface = Utils.Create<GameInterface>(this.transform);
        gameInterface.level = level;
        gameInterface.hero = hero;
        
        level.AddUnit(2, 2, hero);

        // Integer Random.Range excludes 40, so the cells fall in 2 to 39; units are added here
        // without the floor check that the items use below.
        for (int i=0; i<30; i++)
        {
            level.AddUnit(Random.Range(2, 40), Random.Range(2, 40), Utils.Create<Unit>(level.transform));
        }
        for (int i=0; i<30; i++)
        {
            level.AddUnit(Random.Range(2, 40), Random.Range(2, 40), Utils.Create<Goblin>(level.transform));
        }
        for (int i=0; i<30; i++)
        {
            int x = Random.Range(2, 40);
            int y = Random.Range(2, 40);
            if (level.isFloor(x, y))
            {
                level.AddItems(x, y, new LifeElixir());
            }

            x = Random.Range(2, 40);
            y = Random.Range(2, 40);
            if (level.isFloor(x, y))
            {
                level.AddItems(x, y, new Key(Random.Range(0, 6)));
            }
        }
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, and each held direction runs its own
        // turn, so holding two keys makes two turns in one frame.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            hero.Move(Direction.up);
            level.MakeTurn();
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            hero.Move(Direction.down);
            level.MakeTurn();
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            hero.Move(Direction.left);
            level.MakeTurn();
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            hero.Move(Direction.right);
            level.MakeTurn();
        }

        level.needShift = new Vector3(hero.transform.localPosition.x, hero.transform.localPosition.y);

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
