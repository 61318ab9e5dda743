/// <summary>
/// Four directions numbered in order: right, down, left, up.
/// </summary>
public enum Direction {
	right = 0,
	down = 1,
	left = 2,
	up = 3
}
