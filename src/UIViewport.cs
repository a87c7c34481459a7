/*
 * Fits this camera's viewport to the screen rectangle spanned by two marker transforms, as seen
 * through a source camera. It also scales its orthographic size by the same height fraction. Start
 * caches the cameras once. LateUpdate then recomputes the rect every frame, after other movement
 * has run.
 */
using UnityEngine;

/// <summary>
/// This script will automatically adjust the camera so that it always shows as much as specified at the beginning of the scene.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// The source camera used to determine what is going to show in this camera.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Optional viewport rectangle that can make UIViewport focus on only one of it's children at a time.
	/// It's an easy way to create scrollable content.
	/// </summary>

	public Transform topLeft;
	public Transform bottomRight;

	/// <summary>
	/// How much of the world will fit on the screen at a time in a best case scenario.
	/// </summary>

	public float fullSize = 1f;
	Camera mCam;

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start ()
	{
		mCam = camera;
		// Falls back to the main camera when none is assigned in the inspector.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Adjust rect and viewport size every update.
	/// </summary>

	void LateUpdate ()
	{
		// Without both markers the camera is left untouched.
		if (topLeft != null && bottomRight != null)
		{
			// Screen space coordinates of the clipping region: top left corner and bottom right corner
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Normalized screen space
			Rect rect = new Rect(tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Before setting the viewport rect, it's height is stored in this variable
			float size = fullSize * rect.height;

			// Update the camera's rect and size
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
