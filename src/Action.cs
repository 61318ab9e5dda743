/// <summary>
/// Action kinds with fixed integer values: none, move and hit.
/// </summary>
public enum Action {
	none = 0,
	move = 1,
	hit = 2
}
