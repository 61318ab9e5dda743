/*
 * Inventory item; tapping its slot refills the hero's life to maxLife.
 */
using UnityEngine;

public class LifeElixir : Item
{
    public LifeElixir() : base(new Coordinate(0, 2))
    {
    }
}
