using UnityEngine;

/// <summary>
/// The hero's strike: a sprite for each Direction, half a cell toward it, shown for one turn.
/// </summary>
public class Effect : MonoBehaviour
{
    static readonly Vector3[] OFFSET =
    {
        new Vector3(0.8f, 0, -0.1f),
        new Vector3(0, -0.8f, -0.1f),
        new Vector3(-0.8f, 0, -0.1f),
        new Vector3(0, 0.8f, -0.1f)
    };

    Sprite[] sprite = new Sprite[4];
    int shown;
    float timeLeft;

    void Awake()
    {
        // Row 3 of the Characters atlas, one column a Direction; units use row 1.
        for (int i = 0; i < sprite.Length; i++)
        {
            sprite[i] = Tile.CreateChar(transform, new Coordinate(i, 3), OFFSET[i]);
            sprite[i].visible = false;
        }
    }

    public void Use(int direction)
    {
        sprite[shown].visible = false;
        shown = direction;
        sprite[shown].visible = true;
        timeLeft = Level.TURN_TIME;
    }

    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                sprite[shown].visible = false;
            }
        }
    }
}
