using UnityEngine;

/// <summary>
/// A part of the screen that reads a finger dragged in it.
/// </summary>
public class TouchScreenVal {
	Rect area;

	public TouchScreenVal(Rect area){
		this.area = area;
	}

	/// <summary>
	/// How far a touch that began this frame's move inside the area moved, in pixels, or only its
	/// direction when normalized; zero without one.
	/// </summary>
	public Vector2 OnDragDirection(bool normalized){
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Moved && area.Contains (touch.position - touch.deltaPosition)) {
				return normalized ? touch.deltaPosition.normalized : touch.deltaPosition;
			}
		}
		return Vector2.zero;
	}
}
