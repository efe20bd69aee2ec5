/*
 * Moves a Trap1 wall back and forth along x between about -1.3 and 1.3, while a Normal wall stays
 * still.
 */
using UnityEngine;

public class Wall : MonoBehaviour {

	public enum WallType { Normal, Trap1 };
	public enum WallState { Stopped, MovingLeft, MovingRight };

	public WallType type = WallType.Normal;
	public WallState state = WallState.Stopped;
	private float ts_state_change = -999;

	/// <summary>
	/// Units per second, since each step is scaled by Time.deltaTime; at 0.1 and 50 frames per
	/// second, a step is 0.002.
	/// </summary>
	public float speed = 0.1f;

	void Start () {
	}

	void Update () {
		switch (type) {
		    // normal wall does nothing
		    case WallType.Normal: break;

		    case WallType.Trap1:
				if (state == WallState.Stopped) {
					// Stopped lasts one frame: a wall below 0 heads right, and one at exactly 0 or
					// above heads left.
					if (transform.position.x < 0) {
						state = WallState.MovingRight;
					} else {
						state = WallState.MovingLeft;
					}
				} else if (state == WallState.MovingLeft) {
					// The bound is checked before each move, so the wall can pass -1.3 by up to
					// one step before it stops and turns.
					if (transform.position.x >= -1.3f) {
						transform.position = new Vector3(transform.position.x - Time.deltaTime*speed, transform.position.y, transform.position.z);
					} else {
						state = WallState.Stopped;
					}
				} else if (state == WallState.MovingRight) {
					if (transform.position.x <= 1.3f) {
						transform.position = new Vector3(transform.position.x + Time.deltaTime*speed, transform.position.y, transform.position.z);
					} else {
						state = WallState.Stopped;
					}
				}
				break;

		    default: break;
		}
	}
}
