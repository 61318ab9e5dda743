/// <summary>
/// Cell kinds; both builders produce Floor, Wall, Abyss and ClosedDoor.
/// </summary>
public enum LevelType {
	Floor = 0,
	Wall = 1,
	Abyss = 2,
	ClosedDoor = 3,
	OpenedDoor = 4
}
