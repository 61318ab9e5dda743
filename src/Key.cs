using UnityEngine;

/// <summary>
/// Opens the doors whose parameter is its number.
/// </summary>
public class Key : Item
{
    public int number;

    public Key(int number) : base(new Coordinate(1, 2))
    {
        this.number = number;
    }
}
