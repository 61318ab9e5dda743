/*
 * The player's unit, reachable through the static instance, with 100 life, a 20-slot inventory and
 * an attack effect. Game calls Move and then runs a turn. After each turn, EndTurn advances any
 * path given by MoveToPath; if that took a step, the next Update runs another turn, so a path
 * plays out one turn per frame.
 */
using UnityEngine;

public class Hero : Unit
{
    const int INVENTORY_SIZE = 20;
    public static Hero instance;
    
    public int maxLife = 100;
    public Item[] inventory = new Item[INVENTORY_SIZE];
    
    Effect attackEffect;
    bool canMove;
    
    void Awake() 
    {
        attackEffect = Utils.Create<Effect>(this.transform, Vector3.zero);
        instance = this;
        life = 100;
        damage = 5;
        previos = new Coordinate(0, 0);
        inventory[0] = new LifeElixir();
    }
    
    public void Move(Direction needDirection)
    {
        direction = needDirection;
        action = Action.move;
    }
    
    public override void StartTurn()
    {
        GameInterface.UpdateLife(life);
    }
    
    public override void EndTurn()
    {
        GameInterface.UpdateLife(life);
        shift = Vector3.zero;
        canMove = MoveNextPathPoint();
    }
    
    public bool HaveKey(int num)
    {
        if (inventory != null)
        {
            foreach (Item item in inventory)
            {
                // Empty slots are null and fail the is test, so they are skipped.
                if (item is Key && (item as Key).number == num)
                {
                    return true;
                }
            }
        }
        return false;
    }
    
    void Start() 
    {
        name = "hero";
        CreateUnitSprites
        (
            new Coordinate(0, 1),
            new Coordinate(1, 1),
            new Coordinate(2, 1),
            new Coordinate(3, 1)
        );
	}

    public override void AttackUnit(Unit enemy)
    {
        base.AttackUnit(enemy);
        attackEffect.Use((int) direction);
    }

    /// <summary>
    /// Only stores the path; stepping starts at the next EndTurn.
    /// </summary>
    public void MoveToPath(Direction[] newPath)
    {
        path = newPath;
        pathPosition = 0;
    }
    
    void Update()
    {
        if (canMove)
        {
            Level.instance.MakeTurn();
            canMove = false;
        }
        MoveUnit();
    }
}
