/*
 * Builds a grid of Level.LevelCell from a seed, so the same seed and sizes give the same layout,
 * and both builders reseed Unity's global Random, which affects any later Random use.
 * GenerateLevel works on an int scratch grid where 0 is open, 1 is wall, 2 is door, 3 to 14 are
 * rooms from generateRects and 101 and up are region labels. It frames the grid, splits open space
 * with random wall lines, walls in the rooms, labels regions, cuts one opening per region twice,
 * then turns the codes into Floor, Wall and ClosedDoor cells with tile coordinates.
 * CreateDefaultLevel is a simpler random floor with scattered walls and one door.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour {

    public LevelGenerator() {}

    /// <summary>
    /// Replaces every cell with a fresh Abyss cell using tile (31, 31) and no items; the same array
    /// is returned, so the caller's assignment only rebinds the same object.
    /// </summary>
    static Level.LevelCell[,] ClearLevel (Level.LevelCell[,] cell, int xSize, int ySize) {
        for (int i = 0; i < xSize; i++) {
            for (int j = 0; j < ySize; j++) {
                cell[i,j] = new Level.LevelCell();
                cell[i,j].type = LevelType.Abyss;
                cell[i,j].u = 31;
                cell[i,j].v = 31;
                cell[i,j].items = null;
            }
        }
        return cell;
    }

    /// <summary>
    /// Places 12 random rectangles, drops some that overlap, and writes each survivor's interior
    /// into prototype as room id i + 3, so ids run from 3 to 14. Random.Range has an exclusive
    /// upper bound, so x0 falls in 1..xSize-5 and the width is 5 to 9.
    /// </summary>
    static int[,] generateRects (int[,] prototype, int xSize, int ySize) {
        int[,] rects = new int[12, 4];
        for (int i = 0; i < 12; i++) {
            rects[i, 0] = Random.Range (1, xSize - 4);
            rects[i, 1] = Random.Range (1, ySize - 4);
            rects[i, 2] = rects[i, 0] + Random.Range (5, 10);
            rects[i, 3] = rects[i, 1] + Random.Range (5, 10);
        }

        // Drops rectangle j by zeroing all four values when any of its four corners lies inside or
        // on the edge of rectangle i. A zeroed entry is skipped as i and, with all corners at (0,
        // 0), is never hit again, since live rectangles start at 1 or more. Only corner
        // containment is tested, and once j is zeroed it no longer removes others, so the result
        // depends on the order i runs in.
        for (int i = 0; i < 12; i++) {
            if (rects[i,0] != 0) {
                for (int j = 0; j < 12; j++) {
                    if (i != j) {
                        bool flag = false;
                        if (rects[i,0] <= rects[j,0] && rects[i,1] <= rects[j,1] && rects[i,2] >= rects[j,0] && rects[i,3] >= rects[j,1]) {
                            flag = true;
                        }
                        if (rects[i,0] <= rects[j,0] && rects[i,1] <= rects[j,3] && rects[i,2] >= rects[j,0] && rects[i,3] >= rects[j,3]) {
                            flag = true;
                        }
                        if (rects[i,0] <= rects[j,2] && rects[i,1] <= rects[j,1] && rects[i,2] >= rects[j,2] && rects[i,3] >= rects[j,1]) {
                            flag = true;
                        }
                        if (rects[i,0] <= rects[j,2] && rects[i,1] <= rects[j,3] && rects[i,2] >= rects[j,2] && rects[i,3] >= rects[j,3]) {
                            flag = true;
                        }

                        if (flag) {
                            rects[j,0] = 0;
                            rects[j,1] = 0;
                            rects[j,2] = 0;
                            rects[j,3] = 0;
                        }
                    }
                }
            } 
        }


        // Fills only the strict interior, x0+1 to x1-1 and y0+1 to y1-1, also kept below the last
        // row and column. Example: rectangle 4 at (2, 3, 8, 9) marks x 3..7, y 4..8 with 7.
        for (int i = 0; i < 12; i++) {
            if (rects[i,0] != 0) {
                for (int j = rects[i,0] + 1; j < xSize - 1 && j < rects[i,2]; j++) {
                    for (int k = rects[i,1] + 1; k < ySize - 1 && k < rects[i,3]; k++) {
                        prototype[j,k] = i + 3;
                    }
                }
            }
        }

        return prototype;
    }

    /// <summary>
    /// Returns an xSize by ySize cell grid whose outer ring stays Abyss; everything inside comes
    /// from prototype, which passes through the steps below in a fixed order, each relying on the
    /// codes left by the one before.
    /// </summary>
    public static Level.LevelCell[,] GenerateLevel(int xSize, int ySize, int seed) {
        // Seeding first makes every Random call below repeatable for a given seed.
        Random.seed = seed;
        Level.LevelCell[,] newCell = new Level.LevelCell[xSize, ySize];
        newCell = ClearLevel (newCell, xSize, ySize);
        int[,] prototype = new int[xSize,ySize];

        prototype = generateRects (prototype, xSize, ySize);
        // Draws a wall frame of code 1 at index 1 and at size-2; later steps scan only 2..size-3
        // and read up to two cells out, so this frame is what they meet at the edge.
        for (int i = 0; i < xSize-1; i++) {
            prototype[1 , i] = 1;
            prototype[xSize-2 , i] = 1;
            prototype[i , 1] = 1;
            prototype[i , ySize-2] = 1;
        }

        // Makes 90 tries at a straight wall line through a random cell; a coin flip picks a line
        // along x with y fixed, or along y with x fixed. The start must be open, with the two
        // cells on each side across the line open too, so a line never starts right beside another
        // nonzero cell. A line grows both ways up to the first nonzero cell, so it ends at a wall,
        // the frame or a room; e.g. a start at (5, 7) along x with prototype[9, 7] = 1 fills x
        // 5..8 on that side.
        for (int l = 0; l < 90; l++) {
            int x = Random.Range (1, xSize - 1);
            int y = Random.Range (1, ySize - 1);
            if (Random.Range (0, 2) == 0) {
                if (prototype[x , y] == 0 && prototype[x , y+1] == 0 && prototype[x, y-1] == 0 && prototype[x, y+2] == 0 && prototype[x, y-2] == 0) {
                    prototype[x,y] = 1;
                    for (int j = x + 1; j < xSize - 1; j++) {
                        if (prototype[j,y] == 0) {
                            prototype[j,y] = 1;
                        } else {
                            break;
                        }
                    }
                    for (int j = x-1; j > 0; j--) {
                        if (prototype [j, y] == 0) {
                            prototype[j,y] = 1;
                        } else {
                            break;
                        }
                    }
                }
            } 
            else if (prototype[x , y] == 0 && prototype[x+1 , y] == 0 && prototype[x-1, y] == 0 && prototype[x+2, y] == 0 && prototype[x-2, y] == 0) {
                prototype[x,y] = 1;
                for (int j = y + 1; j < ySize - 1; j++) {
                    if (prototype[x,j] == 0) {
                        prototype[x,j] = 1;
                    } else {
                        break;
                    }
                }
                for (int j = y-1; j > 0; j--) {
                    if (prototype [x, j] == 0) {
                        prototype[x,j] = 1;
                    } else {
                        break;
                    }
                }
            }             
        }

        // Walls in every room: an open cell touching any value above 1 (here only room ids 3 to
        // 14) in any of the eight directions becomes wall. Cells set here are 1, so they never
        // trigger their neighbours and the ring stays one cell thick.
        for (int i = 2; i < xSize-2; i++) {
            for (int j = 2; j < ySize-2; j++) {
                if (prototype [i,j] == 0 && prototype [i, j + 1] > 1) {
                    prototype[i, j] = 1;
                }
                if (prototype [i,j] == 0 && prototype [i + 1, j] > 1) {
                    prototype[i, j] = 1;
                }
                if (prototype [i,j] == 0 && prototype [i, j - 1] > 1) {
                    prototype[i, j] = 1;
                }
                if (prototype [i,j] == 0 && prototype [i - 1, j] > 1) {
                    prototype[i, j] = 1;
                }

                if (prototype [i,j] == 0 && prototype [i + 1, j + 1] > 1) {
                    prototype[i, j] = 1;
                }
                if (prototype [i,j] == 0 && prototype [i + 1, j - 1] > 1) {
                    prototype[i, j] = 1;
                }
                if (prototype [i,j] == 0 && prototype [i - 1, j + 1] > 1) {
                    prototype[i, j] = 1;
                }
                if (prototype [i,j] == 0 && prototype [i - 1, j - 1] > 1) {
                    prototype[i, j] = 1;
                }
            }
        }

        // Single raster pass that labels regions from 101 up: an open cell takes a new label and
        // stamps it on its four non-wall neighbours, and any other non-wall cell copies its own
        // value onto them. Rooms are already walled in, so their ids stay inside them. Values only
        // flow forward within one scan, so one connected area can end up with several labels.
        int iter = 101;
        for (int i = 2; i < xSize-2; i++) {
            for (int j = 2; j < ySize-2; j++) {
                if (prototype[i,j] == 0) {
                    prototype [i, j] = iter;
                    if (prototype[i, j+1] != 1) {
                        prototype [i, j + 1] = iter;
                    }
                    if (prototype[i, j-1] != 1) {
                        prototype [i, j - 1] = iter;
                    }
                    if (prototype[i+1, j] != 1) {
                        prototype [i+1, j] = iter;
                    }
                    if (prototype[i-1, j] != 1) {
                        prototype [i-1, j] = iter;
                    }
                    iter++;
                }
                else if (prototype[i,j] != 1) {
                    int number = prototype[i,j];
                    if (prototype[i, j+1] != 1) {
                        prototype [i, j + 1] = number;
                    }
                    if (prototype[i, j-1] != 1) {
                        prototype [i, j - 1] = number;
                    }
                    if (prototype[i+1, j] != 1) {
                        prototype [i + 1, j] = number;
                    }
                    if (prototype[i-1, j] != 1) {
                        prototype [i- 1, j] = number;
                    }
                }

            }
        }

        // Any open cell with wall on all four sides becomes wall.
        for (int i = 2; i < xSize-2; i++) {
            for (int j = 2; j < ySize-2; j++) {
                if (prototype [i, j] == 0 && prototype [i + 1, j] == 1 && prototype[i - 1, j] == 1 && prototype[i, j + 1] == 1 && prototype[i, j - 1] == 1) {
                    prototype [i, j] = 1;
                }
            }
        }

        // Clears to 0 each cell whose four neighbours agree pairwise, each pair being equal or
        // holding a 0. Interiors of regions and rooms, and the inside of thick walls, drop to 0,
        // so only cells bordering something different keep their value for the door search.
        // Example: a cell with 105 on all four sides becomes 0, while one with wall at j-1 and 105
        // at i+1 stays. Cleared cells count as 0 for cells scanned after them.
        for (int i = 2; i < xSize-2; i++) {
            for (int j = 2; j < ySize-2; j++) {
                if (
                    (prototype[i, j+1] == prototype[i+1, j] || prototype[i, j+1] == 0 || prototype[i+1, j] == 0) &&
                    (prototype[i, j-1] == prototype[i+1, j] || prototype[i, j-1] == 0 || prototype[i+1, j] == 0) &&
                    (prototype[i, j-1] == prototype[i-1, j] || prototype[i, j-1] == 0 || prototype[i-1, j] == 0) &&
                    (prototype[i, j+1] == prototype[i-1, j] || prototype[i, j+1] == 0 || prototype[i-1, j] == 0)) {
                    prototype[i, j] = 0;
                }
            }
        }

        // Collects distinct labels of 100 or more, one per pass and at most 50: each pass rescans
        // for the first label not yet in array, and the loop stops once none is new, leaving the
        // count in iSize. Room ids 3 to 14 are never collected. The break only leaves the j loop,
        // and flag1 then leaves the i loop.
        int[] array = new int[50];
        int iSize = 0;
        bool flag1 = false;

        for (int p = 0; p < 50; p++) {
            flag1 = false;
            for (int i = 2; i < xSize-2; i++) {
                for (int j = 2; j < ySize-2; j++) {
                    if (prototype[i,j] >= 100) {
                        bool flag = false;
                        for (int k = 0; k < iSize; k++) {
                            if (array[k] == prototype[i,j]) {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag) {
                            array[iSize] = prototype[i,j];
                            flag1 = true;
                            break;
                        }
                    }
                }
                if (flag1)
                    break;
            }
            if (!flag1)
                break;
            else
                iSize++;
        }

        // For each collected label, finds the first cell with that label, scanning x then y, that
        // has a wall beside it and, two cells out in the same direction, a value other than 0,
        // wall or its own label, such as a room id or another label. That wall becomes a door (2),
        // and flag2 ends the search, so each label gets at most one door. Example: 103 at (6, 4),
        // wall at (6, 5) and 7 at (6, 6) turn (6, 5) into 2.
        bool flag2 = false;
        for (int i = 0; i < iSize; i++) {
            flag2 = false;
            for (int j = 2; j < xSize-2; j++) {
                for (int k = 2; k < ySize-2; k++) {
                    if (prototype[j, k] == array[i] && prototype[j,k] != 0) {
                        if (prototype [j, k + 1] == 1 && prototype [j, k + 2] != prototype [j, k] && prototype [j, k+2] != 0 && prototype[j, k + 2] != 1) {
                            prototype [j, k + 1] = 2;
                            flag2 = true;
                            break;
                        }
                        if (prototype [j, k - 1] == 1 && prototype [j, k - 2] != prototype [j, k] && prototype [j, k-2] != 0 && prototype[j, k - 2] != 1) {
                            prototype [j, k - 1] = 2;
                            flag2 = true;
                            break;
                        }
                        if (prototype [j + 1, k] == 1 && prototype [j + 2, k] != prototype [j, k] && prototype [j + 2, k] != 0 && prototype[j + 2, k] != 1) {
                            prototype [j + 1, k] = 2;
                            flag2 = true;
                            break;
                        }
                        if (prototype [j - 1, k] == 1 && prototype [j - 2, k] != prototype [j, k] && prototype [j - 2, k] != 0 && prototype[j - 2, k] != 1) {
                            prototype [j - 1, k] = 2;
                            flag2 = true;
                            break;
                        }
                    }
                }
                if (flag2)
                    break;
            }
        }

        // Random.Range(0, 10) > 1 holds for 8 of its 10 values, so about 80% of the new doors
        // become plain openings (0) and the rest stay doors. Room ids and labels are then wiped to
        // 0, leaving only 0, 1 and 2.
        for (int l = 2; l < xSize-2; l++) {
            for (int m = 2; m < ySize-2; m++) {
                if (prototype[l,m] == 2 && Random.Range (0, 10) > 1) {
                    prototype[l,m] = 0;
                }
                if (prototype[l,m] > 2) {
                    prototype[l,m] = 0;
                }
            }
        }

        // Relabels open areas from 101 again, now treating doors (2) as barriers like walls. The
        // first pass labels every open cell in 2..size-3; the next two find none left open and
        // only copy labels onto neighbours again, spreading them further.
        iter = 101;
        for (int l = 0; l < 3; l++) {
            for (int i = 2; i < xSize-2; i++) {
                for (int j = 2; j < ySize-2; j++) {
                    if (prototype[i,j] == 0) {
                        prototype [i, j] = iter;

                        if (prototype[i, j+1] != 1 && prototype[i, j+1] != 2) {
                            prototype [i, j + 1] = iter;
                        }
                        if (prototype[i, j-1] != 1 && prototype[i, j-1] != 2) {
                            prototype [i, j - 1] = iter;
                        }
                        if (prototype[i+1, j] != 1 && prototype[i+1, j] != 2) {
                            prototype [i+1, j] = iter;
                        }
                        if (prototype[i-1, j] != 1 && prototype[i-1, j] != 2) {
                            prototype [i-1, j] = iter;
                        }
                        iter++;
                    }
                    else if (prototype[i,j] != 1 && prototype[i,j] != 2) {
                        int number = prototype[i,j];
                        if (prototype[i, j+1] != 1 && prototype[i, j+1] != 2) {
                            prototype [i, j + 1] = number;
                        }
                        if (prototype[i, j-1] != 1 && prototype[i, j-1] != 2) {
                            prototype [i, j - 1] = number;
                        }
                        if (prototype[i+1, j] != 1 && prototype[i+1, j] != 2) {
                            prototype [i + 1, j] = number;
                        }
                        if (prototype[i-1, j] != 1 && prototype[i-1, j] != 2) {
                            prototype [i- 1, j] = number;
                        }
                    }

                }
            }
        }

        for (int i = 2; i < xSize-2; i++) {
            for (int j = 2; j < ySize-2; j++) {
                if (prototype [i, j] == 0 && prototype [i + 1, j] == 1 && prototype[i - 1, j] == 1 && prototype[i, j + 1] == 1 && prototype[i, j - 1] == 1) {
                    prototype [i, j] = 1;
                }
            }
        }

        // Same pairwise-agreement clearing as the first round, written as nested ifs; walls and
        // doors now count as values like any other.
        for (int i = 2; i < xSize-2; i++) {
            for (int j = 2; j < ySize-2; j++) {
                if (prototype[i, j+1] == prototype[i+1, j] || prototype[i, j+1] == 0 || prototype[i+1, j] == 0) {
                    if (prototype[i, j-1] == prototype[i+1, j] || prototype[i, j-1] == 0 || prototype[i+1, j] == 0) {
                        if (prototype[i, j-1] == prototype[i-1, j] || prototype[i, j-1] == 0 || prototype[i-1, j] == 0) {
                            if (prototype[i, j+1] == prototype[i-1, j] || prototype[i, j+1] == 0 || prototype[i-1, j] == 0) {
                                prototype [i, j] = 0;
                            }
                        }
                    }
                }
            }
        }

        // Recollects up to 50 labels; room ids were wiped, so every area is a label here.
        array = new int[50];
        iSize = 0;
        flag1 = false;

        for (int p = 0; p < 50; p++) {
            flag1 = false;
            for (int i = 2; i < xSize-2; i++) {
                for (int j = 2; j < ySize-2; j++) {
                    if (prototype[i,j] >= 100) {
                        bool flag = false;
                        for (int k = 0; k < iSize; k++) {
                            if (array[k] == prototype[i,j]) {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag) {
                            array[iSize] = prototype[i,j];
                            flag1 = true;
                            break;
                        }
                    }
                }
                if (flag1)
                    break;
            }
            if (!flag1)
                break;
            else
                iSize++;
        }

        // Second opening per label, using the same test but scanning from the high end backwards,
        // so it takes the last qualifying cell in scan order rather than the first. That wall is
        // cleared straight to 0 instead of becoming a door.
        flag2 = false;
        for (int i = 0; i < iSize; i++) {
            flag2 = false;
            for (int j = xSize-2; j >= 2; j--) {
                for (int k = ySize-2; k >= 2; k--) {
                    if (prototype[j, k] == array[i] && prototype[j,k] != 0) {
                        if (prototype [j, k + 1] == 1 && prototype [j, k + 2] != prototype [j, k] && prototype [j, k+2] != 0 && prototype[j, k + 2] != 1) {
                            prototype [j, k + 1] = 0;
                            flag2 = true;
                            break;
                        }
                        if (prototype [j, k - 1] == 1 && prototype [j, k - 2] != prototype [j, k] && prototype [j, k-2] != 0 && prototype[j, k - 2] != 1) {
                            prototype [j, k - 1] = 0;
                            flag2 = true;
                            break;
                        }
                        if (prototype [j + 1, k] == 1 && prototype [j + 2, k] != prototype [j, k] && prototype [j + 2, k] != 0 && prototype[j + 2, k] != 1) {
                            prototype [j + 1, k] = 0;
                            flag2 = true;
                            break;
                        }
                        if (prototype [j - 1, k] == 1 && prototype [j - 2, k] != prototype [j, k] && prototype [j - 2, k] != 0 && prototype[j - 2, k] != 1) {
                            prototype [j - 1, k] = 0;
                            flag2 = true;
                            break;
                        }
                    }
                }
                if (flag2)
                    break;
            }
        }

        // Wipes labels back to 0, leaving only 0, 1 and 2.
        for (int l = 2; l < xSize-2; l++) {
            for (int m = 2; m < ySize-2; m++) {
                if (prototype[l,m] > 2) {
                    prototype[l,m] = 0;
                }
            }
        }

        // Maps codes to cell types inside the Abyss ring: each cell first becomes Floor with tile
        // (0, 0); 1 turns it into Wall, and 2 breaks out of the switch to reach the ClosedDoor
        // line. A continue inside the switch moves to the next cell and skips that line.
        for (int i = 1; i < xSize-1; i++) {
            for (int j = 1; j < ySize-1; j++) {
                newCell[i,j].type = LevelType.Floor;
                newCell[i,j].u = 0;
                newCell[i,j].v = 0;
                switch (prototype[i,j]) {
                    case 0:
                        continue;
                    case 1:
                        newCell[i,j].type = LevelType.Wall;
                        continue;
                    case 2:
                        break;
                    default:
                        continue;
                }
                newCell[i,j].type = LevelType.ClosedDoor;
            }
        }

        // Door parameter handed out in scan order, cycling 0 to 5: the first seven doors get 0, 1,
        // 2, 3, 4, 5, 0.
        int keyNumber = 0;

        // Picks tile u, v from neighbour types at j-1 and i-1; types are all set by the loop above
        // and this loop changes only u, v and parameter, so scan order does not matter. Walls get
        // (1, 2) with a wall or door at j-1, else (1, 1) if the i-1, j-1 diagonal is wall, else
        // (1, 0). Floors get (0, 2) with walls at both i-1, j-1 and i-1, j, (0, 1) with only i-1,
        // j, else (0, 0).
        for (int i = 1; i < xSize-1; i++) {
            for (int j = 1; j < ySize-1; j++) {
                switch (newCell[i,j].type) {
                    case LevelType.Wall:
                        if (newCell[i, j-1].type == LevelType.Wall || newCell[i, j-1].type == LevelType.ClosedDoor) {
                            newCell[i,j].u = 1;
                            newCell[i,j].v = 2;
                        } else if (newCell[i-1, j-1].type == LevelType.Wall) {
                            newCell[i,j].u = 1;
                            newCell[i,j].v = 1;
                        } else {
                            newCell[i,j].u = 1;
                            newCell[i,j].v = 0;
                        }
                        continue;
                    case LevelType.Floor:
                        newCell[i,j].u = 0;
                        newCell[i,j].v = 0;
                        if (newCell[i-1, j-1].type == LevelType.Wall && newCell[i-1, j].type == LevelType.Wall){
                            newCell[i,j].u = 0;
                            newCell[i,j].v = 2;
                        } else if (newCell[i-1, j].type == LevelType.Wall) {
                            newCell[i,j].u = 0;
                            newCell[i,j].v = 1;
                        }
                        continue;
                    case LevelType.ClosedDoor:
                        break;

                    default:
                        continue;
                }
                // Doors get (2, 1) with a wall at j-1, otherwise (2, 2).
                if (newCell[i,j-1].type == LevelType.Wall) {
                    newCell[i,j].u = 2;
                    newCell[i,j].v = 1;
                } else {
                    newCell[i,j].u = 2;
                    newCell[i,j].v = 2;
                }
                newCell[i,j].parameter = keyNumber;
                keyNumber++;
                if (keyNumber > 5) {
                    keyNumber = 0;
                }
            }
        }


        return newCell;
    }

    /// <summary>
    /// Builds an Abyss ring with tile (3, 0) around a Floor interior where each cell becomes Wall
    /// with chance 1 in 7, since Random.Range(0, 7) returns 0 for one of its seven values. It then
    /// fixes a ClosedDoor with parameter 3 at (3, 3) and picks tiles from neighbour types.
    /// </summary>
    public static Level.LevelCell[,] CreateDefaultLevel(int XSize, int YSize, int seed) {
        Random.seed = seed;
        Level.LevelCell[,] cell = new Level.LevelCell[XSize, YSize];

        for (int i = 0; i < XSize; i++) {
            for (int j = 0; j < YSize; j++) {
                cell[i,j] = new Level.LevelCell();
                cell[i,j].type = LevelType.Abyss;
                cell[i,j].u = 3;
                cell[i,j].v = 0;
                cell[i,j].items = null;
            }
        }

        for (int i = 1; i < XSize-1; i++) {
            for (int j = 1; j < YSize-1; j++) {
                cell[i,j].type = LevelType.Floor;
                cell[i,j].u = 1;
                cell[i,j].v = 1;
                if (Random.Range (0, 7) < 1) {
                    cell[i,j].type = LevelType.Wall;
                }
            }
        }

        // Set after the random pass, so it replaces whatever was drawn at (3, 3), and before tile
        // selection, so it gets the door tile.
        cell [3, 3].type = LevelType.ClosedDoor;
        cell [3, 3].parameter = 3;

        // Floors get the same tiles as in GenerateLevel; walls get (1, 1) with a wall at j-1, else
        // (1, 0); doors get (2, 0); the Abyss ring keeps (3, 0).
        for (int i = 1; i < XSize-1; i++) {
            for (int j = 1; j < YSize-1; j++) {
                switch (cell[i,j].type) {
                    case LevelType.Floor:
                        cell[i,j].u = 0;
                        cell[i,j].v = 0;
                        if (cell[i-1, j-1].type == LevelType.Wall && cell[i-1, j].type == LevelType.Wall){
                            cell[i,j].u = 0;
                            cell[i,j].v = 2;
                        } else if (cell[i-1, j].type == LevelType.Wall) {
                            cell[i,j].u = 0;
                            cell[i,j].v = 1;
                        }
                        continue;
                    case LevelType.Wall:
                        if (cell[i, j-1].type == LevelType.Wall) {
                            cell[i,j].u = 1;
                            cell[i,j].v = 1;
                        } else {
                            cell[i,j].u = 1;
                            cell[i,j].v = 0;
                        }
                        continue;
                    default:
                        continue;
                    case LevelType.ClosedDoor:
                        break;
                }
                cell[i,j].u = 2;
                cell[i,j].v = 0;
            }
        }
        return cell;
    }

    // Update is called once per frame
    void Update () {
    
    }
}
