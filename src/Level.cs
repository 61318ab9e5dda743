/*
 * Keeps a 40 by 40 grid of cells holding terrain, a unit, items and a path cost, and runs turns,
 * pathfinding and tile sprites over it. MakeTurn starts every unit's turn in the active rect,
 * moves those whose action is move, and sets turnDelta. Update counts turnDelta down through
 * CountDelta, which calls EndTurn on the units when it reaches zero. FindPath floods costs outward
 * from the target with MarkPath, then AddNearestNode walks back down from the start to fill a
 * direction array. Update also eases the level toward needShift and creates or destroys tile
 * sprites around the visible area.
 */
using UnityEngine;

public class Level : MonoBehaviour {
  /// <summary>
  /// Seconds a turn's animation lasts; MakeTurn sets turnDelta to this and CountDelta counts it
  /// down to zero.
  /// </summary>
  public const float TURN_TIME = 0.15f;

  private TileRect visibleRect;
  private TileRect activeRect;
  /// <summary>
  /// The visible rect grown by 4 cells on each side; sprites in the ring outside the visible rect
  /// are destroyed.
  /// </summary>
  private TileRect clearSpriteRect;

  private const int LEVEL_X_SIZE = 40;
  private const int LEVEL_Y_SIZE = 40;

  /// <summary>
  /// Min bounds are inclusive and max bounds exclusive, since every loop over a rect runs while
  /// index &lt; max.
  /// </summary>
  private struct TileRect {
    public int minX;
    public int maxX;
    public int minY;
    public int maxY;
  }
  public struct LevelCell {
    public int u;
    public int v;
    public LevelType type;
    public Sprite tile;
    public Unit unit;
    /// <summary>
    /// Steps from the current path target, with 999 meaning unreached; ClearPathMarkers and
    /// MarkPath write it.
    /// </summary>
    public int pathCost;
    public Item[] items;
    public int parameter;
  }
  private LevelCell[,] cell;
  public static Level instance;
  public static float turnDelta;
  /// <summary>
  /// Remaining turn fraction rounded to sixteenths and eighths; for example, turnDelta 0.075 gives
  /// 0.075*16/0.15 = 8, so 8/16 = 0.5.
  /// </summary>
  public static float delta16;
  public static float delta8;
  private Direction[] path;
  private int pathLength;

  /// <summary>
  /// A unit is placed only on a floor cell inside the grid; otherwise it is destroyed and null is
  /// returned.
  /// </summary>
  public Unit AddUnit(int x, int y, Unit unit) {
    if (InLevelRect(x, y) && cell[x, y].type == LevelType.Floor) {
      cell[x, y].unit = unit;
      unit.MovedTo(x, y);
      unit.EndTurn();
      return unit;
    } else {
      Destroy(unit);
      return null;
    }
  }
  public bool isFloor(int x, int y) {
    if (!InLevelRect(x, y)) return false;
    return cell[x, y].type == LevelType.Floor;
  }
  /// <summary>
  /// Replaces the cell's item array. An icon is shown only for the first item, and only when the
  /// cell is floor and already has a tile sprite.
  /// </summary>
  public void AddItems(int x, int y, params Item[] items) {
    if (InLevelRect(x, y)) {
      cell[x, y].items = items;
      if (items != null && cell[x, y].type == LevelType.Floor &&items.Length > 0 &&items[0] != null&&cell[x,y].tile!=null) {
        items[0].ShowIcon(cell[x, y].tile.transform, new Vector3(0, 0, -10f*0.05f));
      }
    }
  }
  /// <summary>
  /// Re-shows the first item's icon on each active cell that has a tile sprite; MakeTurn calls this
  /// after moving units.
  /// </summary>
  public void RefreshItems() {
    for (int i = activeRect.minX; i < activeRect.maxX; i++) {
      for (int j = activeRect.minY; j < activeRect.maxY; j++) {
        if (cell[i, j].items != null && cell[i, j].tile!=null && cell[i, j].items.Length > 0 && cell[i, j].items[0] != null) {
          cell[i, j].items[0].ShowIcon(cell[i, j].tile.transform, new Vector3(0, 0, -10f*0.05f));
        }
      }
    }
  }
  public Item[] GetItemsOnCell(int x, int y) {
    if (InLevelRect(x, y)) {
      return cell[x, y].items;
    }
    return null;
  }
  public void SetItemsOnCell(int x, int y, Item[] items) {
    if (InLevelRect(x, y)) {
      cell[x, y].items = items;
    }
  }
  private void CreateLevel() {
    // The integer Random.Range excludes its upper bound, so the seed is 0 to 199.
    cell = LevelGenerator.GenerateLevel(LEVEL_X_SIZE, LEVEL_Y_SIZE, Random.Range(0, 200));
  }

  /// <summary>
  /// Returns null when start equals end, when either point is outside the grid, or when the start
  /// is not reached in the active rect. The array length equals the start's cost.
  /// </summary>
  public Direction[] FindPath(Coordinate fromPoint, Coordinate toPoint) {
    if (fromPoint.x == toPoint.x && fromPoint.y == toPoint.y) return null;
    if (InLevelRect(fromPoint.x, fromPoint.y) && InLevelRect(toPoint.x, toPoint.y)) {
      // The clear and the flood must cover the same rect, or stale costs would remain.
      FindActiveRect();
      ClearPathMarkers();
      MarkPath(toPoint.x, toPoint.y, fromPoint, toPoint, 0);
      // Example: if the start is two floor cells right of the target, the costs are target 0,
      // middle 1 and start 2. The path gets length 2, and pathLength begins at 1.
      if (cell[fromPoint.x, fromPoint.y].pathCost != 999) {
        path = new Direction[cell[fromPoint.x, fromPoint.y].pathCost];
        pathLength = cell[fromPoint.x, fromPoint.y].pathCost - 1;
        AddNearestNode(fromPoint.x, fromPoint.y, cell[fromPoint.x, fromPoint.y].pathCost);
        return path;
      }
    }
    return null;
  }
  /// <summary>
  /// Descends depth-first through neighbours whose cost is exactly one lower, trying up, down,
  /// right and then left. As the recursion unwinds, the deepest step writes at the array's end, so
  /// path[0] ends up as the first move from the start.
  /// </summary>
  private bool AddNearestNode(int x, int y, int cost) {
    if (!InLevelRect(x, y)) return false;
    if (cell[x, y].pathCost == cost) {
      if (cost == 0) return true;
      if (AddNearestNode(x, y + 1, cost - 1)) {
        path[pathLength] = Direction.up;
        pathLength--;
        return true;
      }
      if (AddNearestNode(x, y - 1, cost - 1)) {
        path[pathLength] = Direction.down;
        pathLength--;
        return true;
      }
      if (AddNearestNode(x + 1, y, cost - 1)) {
        path[pathLength] = Direction.right;
        pathLength--;
        return true;
      }
      if (AddNearestNode(x - 1, y, cost - 1)) {
        path[pathLength] = Direction.left;
        pathLength--;
        return true;
      }
      return false;
    }
    return false;
  }
  /// <summary>
  /// Recursive flood from the target that rewrites a cell only on a strictly lower cost, so
  /// revisits end. Floor and closed doors are passable. A unit blocks a cell unless that cell is
  /// the start or the end.
  /// </summary>
  private void MarkPath(int x,int y,Coordinate startPoint,Coordinate endPoint,int cost){
    if(x>=activeRect.minX&&x<activeRect.maxX&&y>=activeRect.minY&&y<activeRect.maxY&&cost<cell[x,y].pathCost){
      if(cell[x,y].type==LevelType.Floor||cell[x,y].type==LevelType.ClosedDoor){
        if(cell[x,y].unit==null||(x==startPoint.x&&y==startPoint.y)||(x==endPoint.x&&y==endPoint.y)) {
          cell[x, y].pathCost = cost;
          // Costs do not spread beyond the start, and spreading stops at cost 40.
          if (x != startPoint.x || y != startPoint.y) {
            if (cost < 40) {
              MarkPath(x, y + 1, startPoint, endPoint, cost + 1);
              MarkPath(x, y - 1, startPoint, endPoint, cost + 1);
              MarkPath(x + 1, y, startPoint, endPoint, cost + 1);
              MarkPath(x - 1, y, startPoint, endPoint, cost + 1);
            }
          }
        }
      }
    }
  }
  private void ClearPathMarkers(){
    for(int i=activeRect.minX;i<activeRect.maxX;i++){
      for(int j=activeRect.minY;j<activeRect.maxY;j++){
        // 999 is the unreached marker that FindPath tests.
        cell[i,j].pathCost=999;
      }
    }
  }

  private Sprite CreateTile(int x,int y,int u,int v) {
    return Tile.CreateTile(transform, new Coordinate(u, v), new Vector3(x, y, 2) * Tile.TILE_SIZE);
  }
  private void Awake() {
    instance = this;
    TextEffect.Init(transform, 12);
    needShift = new Vector2(0, 0);
    CreateLevel();
  }
  public Coordinate GetCursorPosition(Vector3 mouse) {
    // Subtracts the level offset, scales to cells and adds half a cell before flooring, so each
    // tile's centre falls in the middle of its cell.
    Vector3 v = (mouse - transform.localPosition) * 1 / Tile.TILE_SIZE + Vector3.one * 0.5f;
    return new Coordinate((int)Mathf.Floor(v.x), (int)Mathf.Floor(v.y));
  }
  public Vector3 needShift;
  private Vector3 shift;
  private void Update() {
    // Each frame closes 5% of the gap to needShift, then the shift is snapped to 0.1 steps.
    shift = shift * 0.95f + needShift * 0.05f;
    Vector3 v = shift;
    v.x = Mathf.Floor(v.x / 0.1f) * (0.1f);
    v.y = Mathf.Floor(v.y / 0.1f) * (0.1f);
    v.z = Mathf.Floor(v.z / 0.1f) * (0.1f);
    // The level moves opposite to the shift, which scrolls the view toward needShift.
    transform.localPosition = -v;
    
    FindVisibleRect();
    CountDelta();
    // Shows the touched cell's coordinates and path cost through Trace.
    if(Control.activeTouchCount>0) {
      Vector2 v1 = (Control.activeTouches[0].position - (Vector2)transform.localPosition) * 1 / Tile.TILE_SIZE + Vector2.one * 0.5f;
      Coordinate c1 = new Coordinate((int)Mathf.Floor(v1.x), (int)Mathf.Floor(v1.y));
      if(InLevelRect(c1.x,c1.y)){
        Trace.Set(c1.x + " " + c1.y + " " + cell[c1.x, c1.y].pathCost);
      }
    }
  }
  private void CountDelta() {
    if (turnDelta > 0) {
      turnDelta -= Time.deltaTime;
      delta16 = Mathf.Round(turnDelta * 16 / TURN_TIME) / 16f;
      delta8 = Mathf.Round(turnDelta * 8 / TURN_TIME) / 8f;
      if (turnDelta <= 0) {
        turnDelta = 0;
        // Units end their turn before delta16 and delta8 are reset to 1.
        EndTurn();
        delta16 = 1;
        delta8 = 1;
      }
    }
  }
  public void MakeTurn() {
    // Calls are ignored while a turn is still animating. All units start their turn before any of
    // them moves, and moves resolve in order of x, then y.
    if (turnDelta == 0) {
      FindActiveRect();
      for (int i = activeRect.minX; i < activeRect.maxX; i++) {
        for (int j = activeRect.minY; j < activeRect.maxY; j++) {
          if (cell[i, j].unit != null) {
            cell[i, j].unit.StartTurn();
          }
        }
      }
      for (int i = activeRect.minX; i < activeRect.maxX; i++) {
        for (int j = activeRect.minY; j < activeRect.maxY; j++) {
          if (cell[i, j].unit != null) {
            TryMoveUnit(i, j);
          }
        }
      }
      turnDelta = TURN_TIME;
      instance.RefreshItems();
    }
  }
  private void EndTurn() {
    for (int i = activeRect.minX; i < activeRect.maxX; i++) {
      for (int j = activeRect.minY; j < activeRect.maxY; j++) {
        if (cell[i, j].unit != null) {
          cell[i, j].unit.EndTurn();
        }
      }
    }
  }
  /// <summary>
  /// A move into an empty floor cell moves the unit and resets its action to none. That reset stops
  /// it being moved again when the scan reaches its new cell. A unit on target floor is attacked
  /// instead.
  /// </summary>
  private void MoveUnit(int fromX, int fromY, int toX, int toY) {
    if (InLevelRect(toX, toY)) {
      if (cell[toX, toY].unit == null && cell[toX, toY].type == LevelType.Floor) {
        cell[toX, toY].unit = cell[fromX, fromY].unit;
        cell[fromX, fromY].unit = null;
        cell[toX, toY].unit.MovedTo(toX, toY);
        cell[toX, toY].unit.action = Action.none;
      } else {
        if (cell[toX, toY].unit != null && cell[toX, toY].type == LevelType.Floor) {
          cell[fromX, fromY].unit.action = Action.none;
          cell[fromX, fromY].unit.AttackUnit(cell[toX, toY].unit);
        }
        // The key checked is the one numbered by the door's parameter. The door becomes floor, but
        // the hero does not step in this turn.
        if (cell[toX, toY].type == LevelType.ClosedDoor && Hero.instance == cell[fromX, fromY].unit && Hero.instance.HaveKey(cell[toX,toY].parameter)) {
          Debug.Log("door");
          cell[toX, toY].type = LevelType.Floor;
        }
      }
    }
  }
  private void TryMoveUnit(int x, int y) {
    if (InLevelRect(x, y) && cell[x, y].unit.action == Action.move) {
      switch (cell[x, y].unit.direction) {
        case Direction.up:
          MoveUnit(x, y, x, y + 1);
          break;
        case Direction.down:
          MoveUnit(x, y, x, y - 1);
          break;
        case Direction.left:
          MoveUnit(x, y, x - 1, y);
          break;
        case Direction.right:
          MoveUnit(x, y, x + 1, y);
          break;
      }
    }
  }
  /// <summary>
  /// Covers 30 world units on each side of needShift, converted to cells and cropped to the grid.
  /// </summary>
  private void FindActiveRect() {
    activeRect.minX = (int)((needShift.x - 30) / Tile.TILE_SIZE);
    activeRect.minY = (int)((needShift.y - 30) / Tile.TILE_SIZE);
    activeRect.maxX = (int)((needShift.x + 30) / Tile.TILE_SIZE);
    activeRect.maxY = (int)((needShift.y + 30) / Tile.TILE_SIZE);
    activeRect = Crop(activeRect);
  }
  /// <summary>
  /// Uses uneven margins around needShift; any cell inside that is missing a tile sprite gets one.
  /// </summary>
  private void FindVisibleRect() {
    visibleRect.minX = (int)((needShift.x - 16 - 20) / Tile.TILE_SIZE);
    visibleRect.minY = (int)((needShift.y - 12 - 20) / Tile.TILE_SIZE);
    visibleRect.maxX = (int)((needShift.x + 18 + 20) / Tile.TILE_SIZE);
    visibleRect.maxY = (int)((needShift.y + 14 + 20) / Tile.TILE_SIZE);

    visibleRect = Crop(visibleRect);
    for (int i = visibleRect.minX; i < visibleRect.maxX; i++) {
      for (int j = visibleRect.minY; j < visibleRect.maxY; j++) {
        if (cell[i, j].tile == null) {
          cell[i, j].tile = CreateTile(i, j, cell[i, j].u, cell[i, j].v);
        }
      }
    }

    clearSpriteRect.minX = visibleRect.minX - 4;
    clearSpriteRect.minY = visibleRect.minY - 4;
    clearSpriteRect.maxX = visibleRect.maxX + 4;
    clearSpriteRect.maxY = visibleRect.maxY + 4;
    clearSpriteRect = Crop(clearSpriteRect);
    for (int i = clearSpriteRect.minX; i < clearSpriteRect.maxX; i++) {
      for (int j = clearSpriteRect.minY; j < clearSpriteRect.maxY; j++) {
        // Only the ring between the visible rect and the expanded rect is cleared.
        if (i < visibleRect.minX || i >= visibleRect.maxX || j < visibleRect.minY || j >= visibleRect.maxY) {
          if (cell[i, j].tile != null) {
            Destroy(cell[i, j].tile.gameObject);
          }
        }
      }
    }
  }
  public bool InLevelRect(int x, int y) {
    return (x >= 0 && y >= 0 && x < LEVEL_X_SIZE && y < LEVEL_Y_SIZE);
  }
  /// <summary>
  /// Clamps min bounds to 0 and max bounds to the grid size, so the loops never index outside the
  /// cell array.
  /// </summary>
  private TileRect Crop(TileRect rect) {
    if (rect.minX < 0) rect.minX = 0;
    if (rect.minY < 0) rect.minY = 0;
    if (rect.maxX > LEVEL_X_SIZE) rect.maxX = LEVEL_X_SIZE;
    if (rect.maxY > LEVEL_Y_SIZE) rect.maxY = LEVEL_Y_SIZE;
    return rect;
  }
}
