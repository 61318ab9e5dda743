/// <summary>
/// Touch states Begin, Touch and End, plus None with value 3.
/// </summary>
public enum TouchState {
	Begin = 0,
	Touch = 1,
	End = 2,
	None = 3
}
