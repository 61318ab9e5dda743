/*
 * Sets up a goblin: a Unit with 15 life, 5 damage, a random facing and its own four facing
 * sprites, animated every frame by MoveUnit.
 */
using UnityEngine;

public class Goblin : Unit 
{
    void Start()
    {
        life = 15;
        damage = 5;
        direction = (Direction) Random.Range(0, 4);
        this.name = "goblin";
        CreateUnitSprites
        (
            new Coordinate(8, 1),
            new Coordinate(11, 1),
            new Coordinate(10, 1),
            new Coordinate(9, 1)
        );
        this.previos = position;
    }
    
	// Update is called once per frame
    void Update() 
    {
        MoveUnit();
    }
}
