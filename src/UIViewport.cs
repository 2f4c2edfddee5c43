using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make sure that it's viewport always fits within the specified rectangle.
/// This is great for making sure your game fits within the black bars on another's computer, for example.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect in 0..1 screen fractions, origin bottom-left. At 1920x1080, tl (192,
			// 864) and br (960, 324) give x 0.1, y 0.3, w 0.4, h 0.5.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Ortho size follows the rect height so world scale on screen holds; fullSize 1 and
			// height 0.5 give 0.5.
			float size = fullSize * rect.height;

			// Only assign when changed, since this runs every frame, including in edit mode.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
