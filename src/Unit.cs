/*
 * Grid units that hold combat stats and turn state, and draw themselves with a short move or hit
 * animation between cells. StartTurn, EndTurn and MovedTo are the per-turn hooks, and Update
 * redraws the unit offset by the current shift. A plain Unit names itself wolf, while Hero and
 * Goblin build on it.
 */
using UnityEngine;

[System.Serializable]
public struct Coordinate
{
    public int x;
    public int y;

    public Coordinate(int aX, int aY)
    {
        x = aX;
        y = aY;
    }
}

public class Unit : MonoBehaviour
{
    public int life = 10;
    public int damage = 4;
    public Direction direction;
    public Action action;
    public Coordinate position;

    protected Direction prevDirection;
    protected Vector3 shift;
    /// <summary>
    /// Indexed by (int) direction, in the argument order of CreateUnitSprites: right, down, left,
    /// up.
    /// </summary>
    protected Sprite[] sprite = new Sprite[4];
    protected Coordinate previos;
    protected Sprite currentSprite;
    protected Direction[] path;
    protected int pathPosition;
    protected AnimationPhase animationPhase;

    /// <summary>
    /// Random facing is set in Awake, as Unity forbids Random in a constructor; Goblin overrides
    /// it again in Start.
    /// </summary>
    void Awake()
    {
        direction = (Direction) Random.Range(0, 4);
    }
    
    protected Sprite CreateSprite(Coordinate tileUV)
    {
        return Tile.CreateChar(this.transform, tileUV, Vector3.zero);
    }
    
    protected void CreateUnitSprites(Coordinate right, Coordinate down, Coordinate left, Coordinate up)
    {
        sprite[0] = CreateSprite(right);
        sprite[1] = CreateSprite(down);
        sprite[2] = CreateSprite(left);
        sprite[3] = CreateSprite(up);
        for (int i=0; i<4; i++) sprite[i].visible = false;
        // Sprite 0 starts visible to match prevDirection's default of 0, which AnimateSprite
        // relies on to hide the right sprite first.
        sprite[0].visible = true;
        currentSprite = sprite[0];
    }
    
    void Start()
    {
        name = "wolf";
        CreateUnitSprites
        (
            new Coordinate(4, 1),
            new Coordinate(7, 1),
            new Coordinate(6, 1),
            new Coordinate(5, 1)
        );
        this.previos = position;
    }
    
    public virtual void AttackUnit(Unit enemy)
    {
        enemy.life -= damage;
        TextEffect.ShowMessage("-" + damage.ToString(), new Vector3(enemy.position.x * Tile.TILE_SIZE, enemy.position.y * Tile.TILE_SIZE + 0.8f, -0.5f), 0.8f);
        // Shift points one cell toward the enemy, and the hit phase uses it for a short lunge.
        shift = new Vector3(enemy.position.x - position.x, enemy.position.y - position.y);
        animationPhase = AnimationPhase.hit;
    }

    public virtual void MovedTo(int x, int y)
    {
        position.x = x;
        position.y = y;
        // Shift points from the new cell back to the old one; moving from (3,3) to (4,3) gives
        // (-1,0), and MoveUnit scales it by Level.delta16.
        shift = new Vector3(previos.x - position.x, previos.y - position.y);
        previos = position;
        animationPhase = AnimationPhase.move;
    }
    
    protected void AnimateSprite()
    {
        if (direction != prevDirection)
        {
            sprite[(int) prevDirection].visible = false;
            sprite[(int) direction].visible = true;
            currentSprite = sprite[(int) direction];
            prevDirection = direction;
        }
    }
    
    protected bool MoveNextPathPoint()
    {
        if (path != null)
        {
            if (pathPosition < path.Length)
            {
                direction = path[pathPosition];
                action = Action.move;
                pathPosition++;
                return true;
            }
            else
            {
                // When the path runs out it is dropped and false is returned, which tells Hero not
                // to start another turn.
                path = null;
                pathPosition = 0;
            }
        }
        return false;
    }
    
    protected virtual void MoveUnit()
    {
        AnimateSprite();

        switch (animationPhase)
        {
            case AnimationPhase.none:
                // Every phase draws the unit a quarter tile above its cell.
                transform.localPosition = new Vector3(position.x, position.y + 0.25f) * Tile.TILE_SIZE;
                break;
            case AnimationPhase.move:
                transform.localPosition = (new Vector3(position.x, position.y + 0.25f) + shift * Level.delta16) * Tile.TILE_SIZE;
                break;
            case AnimationPhase.hit:
                // The offset peaks at 0.25 of the shift when delta8 is 0.5 and is 0 when delta8 is
                // 0 or 1; at 0.2 it is 0.25-0.15=0.10.
                float animationTime = 0.25f - Mathf.Abs(Level.delta8 - 0.5f) * 0.50f;
                transform.localPosition = (new Vector3(position.x, position.y + 0.25f) + shift * animationTime) * Tile.TILE_SIZE;
                break;
        }
    }
    
    public virtual void StartTurn()
    {
        
    }
    
    public virtual void EndTurn()
    {
        shift = Vector3.zero;
        // Units within Manhattan distance 4 of the hero re-path toward it each turn and set up the
        // first step at once.
        if (Mathf.Abs(Hero.instance.position.x - position.x) + Mathf.Abs(Hero.instance.position.y - position.y) < 5)
        {
            path = Level.instance.FindPath(this.position, Hero.instance.position);
            pathPosition = 0;
            MoveNextPathPoint();
        }
        // Death needs life below zero, so a unit left at exactly 0 stays.
        if (life < 0)
        {
            this.Die();
        }
    }
    
    public virtual void Die()
    {
        Destroy(this.gameObject);
    }
    
    void Update()
    {
        MoveUnit();
    }
}
