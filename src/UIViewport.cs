using UnityEngine;

/// <summary>
/// Attaching this script to any camera will force it to use the specified viewport size in pixels, regardless of the actual screen size.
/// On 16:10 screens 480x320 pixel viewport will be converted to 480x300. On 4:3 it will use 480x360. This way the camera will always
/// render more or less the same region of the screen regardless of its size. If you don't like it, stick to the viewport rectangle.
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

	void Start ()
    {
		mCam = camera;
        if (sourceCamera == null)
            sourceCamera = Camera.main;
	}

	void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Converts the marker screen points to a normalized viewport. Screen y grows upward,
            // so the bottom edge comes from br. On 1000x500, tl (100,400) and br (600,100) give x
            // 0.1, y 0.2, w 0.5, h 0.6.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
            // Scaling by the height fraction keeps world units per pixel equal to a full-screen
            // camera of size fullSize.
            float size = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
	}
}
