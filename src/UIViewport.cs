using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Defaults to Camera.main in Start when left empty.
	/// </summary>
	public Camera sourceCamera;		// Camera whose viewport to mimic
	public Transform topLeft;		// Optional. If set, camera's viewport will be adjusted to match this object's position
	public Transform bottomRight;	// Optional. If set, camera's viewport will be adjusted to match this object's position
	public float fullSize = 1f;		// Orthographic camera size with the anchors set to the edges of the screen.

	Camera mCam;

	// Auto-assign the camera
	void Start ()
	{
		mCam = camera;

		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}

	// Update the viewport camera's rectangle and orthographic size to match the source camera
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect is in 0..1 screen fractions; bottom-right supplies the y origin
			// because screen y grows upward.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Shrinking the viewport shrinks the ortho size by the same factor, e.g. fullSize 1
			// and rect height 0.5 give size 0.5.
			float size = fullSize * rect.height;

			// Assign only on change so the camera is not touched every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
