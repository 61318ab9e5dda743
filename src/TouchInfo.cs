/*
 * Per-touch record of id, state, current and previous positions and screen position.
 */
using UnityEngine;

public struct TouchInfo {

	public int id;
	public TouchState state;
	public Vector2 position;
	public Vector2 previosPosition;
	public Vector3 screenPosition;

}
