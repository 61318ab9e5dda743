/// <summary>
/// Animation phases with the same names and values as Action.
/// </summary>
public enum AnimationPhase {
	none = 0,
	move = 1,
	hit = 2
}
