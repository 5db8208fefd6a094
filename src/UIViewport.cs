using UnityEngine;

/// <summary>
/// Attaching this script to a camera will adjust its viewport rect and orthographic size every frame so that
/// it always displays the area between two transforms as seen by the source camera, regardless of resolution.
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
	
	/// <summary>
	/// Cache the camera and fall back to the main camera if no source camera was set.
	/// </summary>
	
	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	/// <summary>
	/// Adjust the camera's orthographic size to always match the needed region.
	/// </summary>
	
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Screen y grows upward, so bottomRight gives the bottom edge. On 1000x500,
			// v0=(100,400) and v1=(600,100) give rect (0.1, 0.2, 0.5, 0.6).
			Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height,
				(v1.x - v0.x) / Screen.width,
				(v0.y - v1.y) / Screen.height);
			
			// Scales with the covered height fraction: fullSize 1 over 0.6 of the screen gives
			// 0.6.
			float newOrthoSize = fullSize * rect.height;
			
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != newOrthoSize) mCam.orthographicSize = newOrthoSize;
		}
	}
}
