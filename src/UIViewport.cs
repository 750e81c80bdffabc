using UnityEngine;

/// <summary>
/// This script is a critical part of making the UI system work. It's responsible for manipulating the
/// camera's rect based on the position of the target transforms.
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

	Camera mCam;

	public UIViewport ()
	{

	}

	void Start ()
	{
		mCam = GetComponent<Camera> ();
		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null) {

			var tl = sourceCamera.WorldToScreenPoint (topLeft.position);
			var br = sourceCamera.WorldToScreenPoint (bottomRight.position);
			// Viewport as 0..1 screen fractions: x and top come from topLeft, y and right from
			// bottomRight, so the camera covers the area between the two markers.
			var rect = new Rect ((tl.x / Screen.width), (br.y / Screen.height), (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Scales with the viewport's height fraction; e.g. fullSize 1 and height 0.5 give size
			// 0.5.
			var halfSize = fullSize * rect.height;
			
			if (rect != mCam.rect)
				mCam.rect = rect;
			if (mCam.orthographicSize != halfSize)
				mCam.orthographicSize = halfSize;

		}
	}
}
