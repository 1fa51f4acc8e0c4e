/*
 * Drags and pinch- or wheel-zooms the GameObject it sits on, treated as one background layer.
 * Update does nothing unless both its own isEnabled and the MC_CameraHandler on the camera found
 * in Awake are enabled. It then sends input to HandleTouch or HandleMouse, and on both paths
 * passes the scroll-wheel axis to ZoomCamera. PanCamera turns the screen-space drag into a move
 * scaled per layer, then clamps the position per layer and per the camera handler's eQuestOpen
 * mode. PanSpeed and BoundsX are static and rewritten on every pan, so every instance shares
 * whatever values were written last.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Utage;

public class MC_BackgroundHandler : MonoBehaviour
{
    static Vector3 zero = Vector3.zero;

    /// <summary>
    /// The numeric values index PanSpeed, BoundsX and BoundsY, so Background (0) gets speed 0 and
    /// an upper bound equal to the lower bound, which keeps that layer still.
    /// </summary>
    public enum E_BACKGROUND_LAYER
    {
        Background = 0,     // 背景（地平線上に空までの空間。可変）
        Default = 1,        // 背景を含む総背景（常時固定）
        Front = 2,          // 背景を除く、手前の画像（地平線上の草原）
    }
    // == Fields ============================================
    public E_BACKGROUND_LAYER eBackgroundLayer = E_BACKGROUND_LAYER.Default;
    public bool     isEnabled = true;           // ドラッグ可否フラグ
    public bool     isZoomed = true;            // ズーム可否フラグ
    /// <summary>
    /// Indexed by (int)eBackgroundLayer. It is not readonly because PanCamera overwrites it on each
    /// pan, depending on isFirst.
    /// </summary>
    static float[]  PanSpeed    = { 0, 2.0f, 1.0f };
    static readonly float ZoomSpeedTouch = 0.03f;
    static readonly float ZoomSpeedMouse = 0.03f;
    /// <summary>
    /// Element 0 is the lower x clamp for every layer and also the Background layer's upper bound.
    /// Elements 1 and 2 are the upper x bounds for Default and Front.
    /// </summary>
    static float[]  BoundsX     = { 0, 2.0f, 1.0f};
    static readonly float[] BoundsY = { 0, 2.0f, 1.0f };
    /// <summary>
    /// Minimum and maximum uniform localScale.
    /// </summary>
    static readonly float[] ZoomBounds = { 0.9f, 1 };
	private Vector3 lastPanPosition;
	private int panFingerId; // Touch mode only
    private Camera cam;
	private bool wasZoomingLastFrame; // Touch mode only
	private Vector2[] lastZoomPositions; // Touch mode only

    // == Initialization ====================================
    void Awake()
    {
        // The camera is looked up by name once. Update and PanCamera both read an MC_CameraHandler
        // from this object.
        cam = GameObject.Find("Quest_Camera").GetComponent<Camera>();
    }
    // == Operations ========================================
    void Update()
    {
        if(isEnabled == false)
        {
            return;
        }

        if (cam.gameObject.GetComponent<MC_CameraHandler>().isEnabled == false)
        {
            return;
        }


        // WebGL builds take the mouse path even when touch is reported as supported.
        if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer)
        {
            HandleTouch();
        }
        else
        {
            HandleMouse();
        }

        // check mouse wheel
        float wheelInput = Input.GetAxis("Mouse ScrollWheel");
        ZoomCamera(wheelInput, ZoomSpeedMouse);

	}
    void HandleTouch()
    {
		// With zero or three or more touches, the pinch flag is cleared, so the next two-finger
		// contact starts a fresh baseline.
		switch (Input.touchCount)
		{
	        case 1: // Pan
				Touch touch = Input.GetTouch(0);
				// Began stores the anchor and the finger id. Later Moved events from that same
				// finger pan relative to the anchor.
				if (touch.phase == TouchPhase.Began)
				{
					lastPanPosition = touch.position;
					panFingerId = touch.fingerId;
				}
				else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved)
				{
					PanCamera(touch.position);
				}
				break;
			case 2: // Zoom
				Vector2[] newPositions = new Vector2[] {Input.GetTouch(0).position, Input.GetTouch(1).position};
				// The first two-finger frame only records a baseline, so zooming starts on the
				// following frame.
				if (!wasZoomingLastFrame)
				{
					lastZoomPositions = newPositions;
					wasZoomingLastFrame = true;
				}
				else
				{
					// Zoom based on the distance between the new positions compared to the 
					// distance between the previous positions.
					var newDistance  = Vector2.Distance(newPositions[0], newPositions[1]);
					var oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]);
					// Example: fingers going from 200 px apart to 210 px give an offset of 10,
					// which times 0.03 adds 0.3 to the scale before the clamp to 0.9–1.
					var offset = newDistance - oldDistance;

					ZoomCamera(offset, ZoomSpeedTouch);

					lastZoomPositions = newPositions;
				}
				break;
			default:
				wasZoomingLastFrame = false;
				break;
		}
    }
    void HandleMouse()
    {
        // The press frame sets the anchor, and each held frame after it pans.
        if (Input.GetMouseButtonDown(0))
        {
            lastPanPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            PanCamera(Input.mousePosition);
        }
            
    }

    void PanCamera(Vector3 newPanPosition)
    {
        //第一クエスト
        if (cam.GetComponent<MC_CameraHandler>().isFirst == true)
        {
            // First quest: the Default and Front speeds are halved, and their x ranges shrink to
            // 0–0.3 and 0–0.1.
            PanSpeed[0] = 0; PanSpeed[1] = 1.0f;         PanSpeed[2] = 0.5f;
            BoundsX[0] = 0; BoundsX[1] = 0.3f;          BoundsX[2] = 0.1f;
            
        }
        else
        {
            PanSpeed[0] = 0; PanSpeed[1] = 2.0f; PanSpeed[2] = 1.0f;
            BoundsX[0] = 0; BoundsX[1] = 2.0f; BoundsX[2] = 1.0f;
        }
        
        // Determine how much to move the camera
        Vector3 posA = transform.position;
        // The delta is last minus new, so the layer moves against the drag. The viewport
        // conversion puts it in screen-relative units. Example: on the Default layer (speed 2), a
        // drag across half the screen width moves 1 unit.
        Vector3 offset = cam.ScreenToViewportPoint(lastPanPosition - newPanPosition);
        Vector3 move = new Vector3(offset.x * PanSpeed[(int)eBackgroundLayer], offset.y * PanSpeed[(int)eBackgroundLayer], 0);

        // Perform the movement
        transform.Translate(move, Space.Self);

        // Ensure the camera remains within bounds
        Vector3 pos = transform.position;
        // Clamping happens after the local-space Translate and uses the layer's upper bound.
        pos.x = Mathf.Clamp(transform.position.x, BoundsX[0], BoundsX[(int)eBackgroundLayer]);
        pos.y = Mathf.Clamp(transform.position.y, BoundsY[0], BoundsY[(int)eBackgroundLayer]);
        
        // Default and All keep only the general clamp. Horizontal pins y and bounds x. Right
        // restricts vertical movement.
        switch(cam.GetComponent<MC_CameraHandler>().eQuestOpen)
        {
            case MC_CameraHandler.E_QUEST_OPEN.Default:
                break;
            case MC_CameraHandler.E_QUEST_OPEN.Horizontal:

                //第一クエストの場合
                if (cam.GetComponent<MC_CameraHandler>().isFirst == true)
                {
                    // When the height/width ratio matches MC_Def.SCREEN_SIZE_ASPECT_MIN within
                    // 1e-6, the layer is locked at the lower bounds. The method returns before
                    // lastPanPosition is updated.
                    float fwhAspect = (float)Screen.height / (float)Screen.width;

                    //最小アスペクト比の場合
                    if (Mathf.Abs(fwhAspect - MC_Def.SCREEN_SIZE_ASPECT_MIN) <= 0.000001f)
                    {
                        pos.x = BoundsX[0];
                        pos.y = BoundsY[0];
                        transform.position = pos;
                        return;
                    }

                    pos.y = BoundsY[0];
                    // This uses BoundsX[1], the Default layer's bound, whatever the layer is.
                    if (pos.x > BoundsX[1])
                    {
                        pos.x = BoundsX[1];
                    }
                    if (pos.x < BoundsX[0])
                    {
                        pos.x = BoundsX[0];
                    }
                }
                else
                {
                    pos.y = BoundsY[0];
                    if (pos.x > BoundsX[1])
                    {
                        pos.x = BoundsX[1];
                    }
                    if (pos.x < BoundsX[0])
                    {
                        pos.x = BoundsX[0];
                    }
                }
                
                break;
            case MC_CameraHandler.E_QUEST_OPEN.Right:
                
                // The layer keeps its new y only when x is more than 0.5 past… within 0.5 of
                // BoundsX[1]; otherwise y reverts to the pre-move value. If y then lies above
                // BoundsY[0], x reverts instead. Example (Default, not first quest): vertical
                // movement opens only once x exceeds 1.5.
                if(pos.x > BoundsX[1]-0.5f)
                {
                }
                else
                {
                    pos.y = posA.y;
                }

                if(pos.y > BoundsY[0])
                {
                    pos.x = posA.x;
                }
                
                break;

            case MC_CameraHandler.E_QUEST_OPEN.All:
                break;
        }

        // Caching newPanPosition makes the next frame's delta incremental.
        transform.position = pos;
        // Cache the position
        lastPanPosition = newPanPosition;
    }

    void ZoomCamera(float offset, float speed)
    {
        // The method returns when the offset is zero, which is the usual wheel value, or when
        // zooming is disabled.
        if (offset == 0 || isZoomed == false)
        {
            return;
        }
        
        // All three axes derive from localScale.x, so the scale stays uniform. Example: 1.0 + (-2
        // × 0.03) = 0.94.
        float x = Mathf.Clamp(transform.localScale.x + offset * speed, ZoomBounds[0], ZoomBounds[1]);
        float y = Mathf.Clamp(transform.localScale.x + offset * speed, ZoomBounds[0], ZoomBounds[1]);
        float z = Mathf.Clamp(transform.localScale.x + offset * speed, ZoomBounds[0], ZoomBounds[1]);

        transform.localScale = new Vector3(x,y,z);
    }
}
