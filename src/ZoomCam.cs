/*
 * Moves a camera rig. Drag events from UICameraEvent pan the object this component sits on. Scroll
 * events and two-finger pinches move Camera.main along its local z. Arrow keys do both. Each
 * movement is clamped to the public limits. FixedUpdate handles pinches and keys on each step, and
 * when no pinch is active it advances a glide started by SetMovePos. Awake registers the handlers
 * and the static Instance, and OnDestroy removes them. Each move first passes Camera.main's
 * position to AudioManager.
 */
using UnityEngine;
using Game.Core;
public class ZoomCam : MonoBehaviour 
{
	/// <summary>
	/// Multiplies a scroll delta before it is added to the camera's local z; a delta of 0.4 moves
	/// it 2 units.
	/// </summary>
	public int zoomRate = 5;
	public float minDistance = -70;
	public float maxDistance = -7;

	public float minZ = -20;
	public float maxZ = 5;
	public float minX = -20;
	public float maxX = 20;

	/// <summary>
	/// Turns drag pixels into world units: a 100-pixel drag pans the rig 5 units.
	/// </summary>
	public float ratio = 0.05f;
	public float keyUpDownStep = 1;
	public float keyLeftRightStep = 1;

	public Vector3 leftPosition;
	public Vector3 rightPosition;

	/// <summary>
	/// A pinch sets scrollStart, and OnDrag ignores drags while it is set, so a two-finger gesture
	/// zooms without also panning.
	/// </summary>
	bool dragStart;
	bool scrollStart;

	public static ZoomCam Instance;

	bool m_canDrag = true;
	public bool CanDrag
	{
		get{ return m_canDrag;}
		set 
		{
			m_canDrag = value;
		}
	}

	void Awake()
	{
		Instance = this;
		UICameraEvent.onDrag += OnDrag;
		UICameraEvent.onDragStart += OnDragStart;
		UICameraEvent.onDragEnd += OnDragEnd;
		UICameraEvent.onScroll += OnScroll;
	}

	void Start()
	{
		CameraLocalPosition = Camera.main.transform.localPosition;
	}

	void FixedUpdate()
	{
		// Fingers moving apart from 200 to 260 pixels give 60 / 100 = 0.6, and OnScroll then
		// raises the camera's local z by 0.6 × 5 = 3.
		if( Input.touchCount >= 2)
		{
		    Touch touchZero = Input.GetTouch(0);
		    Touch touchOne = Input.GetTouch(1);

		    // Find the magnitude of the vector (the distance) between the touches in each frame.
		    float prevTouchDeltaMag = (touchOne.position - touchZero.position).magnitude;
		    float touchDeltaMag = (touchOne.position - touchOne.deltaPosition - (touchZero.position - touchZero.deltaPosition)).magnitude;

		    // Find the difference in the distances between each frame.
		    float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			scrollStart = true;
			OnScroll( gameObject, deltaMagnitudeDiff / 100);
		}
		else
		{
			scrollStart = false;

			// The SetMovePos glide only advances while fewer than two touches are down.
			if( !isMoveComplete)
			{
				Move ();
			}
		}

		// Only one arrow key counts per step, checked in this order: up and down move the camera's
		// local z, left and right move the rig along z.
		if( Input.GetKey(KeyCode.DownArrow) )
		{
			TransalteCamera(-keyUpDownStep * Time.deltaTime, 0 );
		}
		else if( Input.GetKey(KeyCode.UpArrow))
		{
			TransalteCamera(keyUpDownStep * Time.deltaTime, 0 );
		}
		else if( Input.GetKey(KeyCode.LeftArrow))
		{
			TransalteCamera(0, keyLeftRightStep * Time.deltaTime);
		}
		else if( Input.GetKey(KeyCode.RightArrow))
		{
			TransalteCamera(0, -keyLeftRightStep * Time.deltaTime);
		}
	}

	void OnDragStart(GameObject go)
	{
		if( m_canDrag)
		{
		    dragStart = true;
		    GuideManager.Instance.DragScreenCallBack();
		}
	}

	void OnDrag(GameObject go, Vector2 delta)
	{
		if( m_canDrag && dragStart && !scrollStart)
		{
			TransalteCamera( delta );
		}
	}

	void OnDragEnd(GameObject go)
	{
		dragStart = false;
	}

	/// <summary>
	/// The new local z is clamped to [minDistance, maxDistance]. With z at -10, maxDistance -7 and
	/// delta 1, the step to -5 passes the limit, so z snaps to -7.
	/// </summary>
	void OnScroll(GameObject go, float delta)
	{
		AudioManager.Instance.SetPosition( Camera.main.transform.position );

		if( Camera.main.transform.localPosition.z + delta * zoomRate > minDistance || delta > 0)
		{
			if( Camera.main.transform.localPosition.z + delta * zoomRate < maxDistance || delta < 0)
			{
				Camera.main.transform.localPosition += new Vector3(0,0, delta * zoomRate);
			}
			else if( delta > 0)
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, maxDistance);
			}
		}
		else
		{
			if( delta < 0)
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, minDistance);
			}
			else if( delta > 0)
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, maxDistance);
			}
		}

		CameraLocalPosition = Camera.main.transform.localPosition;

	}

	void OnDestroy()
	{
		UICameraEvent.onDrag -= OnDrag;
		UICameraEvent.onDragStart -= OnDragStart;
		UICameraEvent.onDragEnd -= OnDragEnd;
		UICameraEvent.onScroll -= OnScroll;

		Instance = null;
	}

	/// <summary>
	/// Horizontal drag moves the rig along its local z by delta.x × ratio. Vertical drag moves it
	/// along local x by -delta.y × ratio, so at x 0 a drag of delta.y 20 leads to -1. Translate
	/// works in local space, while the limits are checked against world position.
	/// </summary>
	void TransalteCamera(Vector2 delta)
	{
		AudioManager.Instance.SetPosition( Camera.main.transform.position );

		if( Mathf.Abs(delta.x) > 0 )
		{
			if (transform.position.z + delta.x * ratio > minZ || delta.x > 0)
			{
				if (transform.position.z + delta.x * ratio < maxZ || delta.x < 0) 
				{
					transform.Translate (0, 0, delta.x * ratio);
				}
				else if( delta.x > 0)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, maxZ);
				}
			}
			else
			{
				if( delta.x > 0)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, maxZ);
				}
				else if( delta.x < 0)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, minZ);
				}
			}
		}

		if( Mathf.Abs(delta.y) > 0 )
		{
			if (transform.position.x - delta.y * ratio > minX || delta.y < 0)
			{
				if (transform.position.x - delta.y * ratio < maxX || delta.y > 0)
				{
					transform.Translate( -delta.y * ratio, 0, 0);
				}
				else if( delta.y < 0)
				{
					transform.position = new Vector3(maxX, transform.position.y, transform.position.z);
				}
			}
			else
			{
				if( delta.y < 0)
				{
					transform.position = new Vector3(maxX, transform.position.y, transform.position.z);
				}
				else if( delta.y > 0)
				{
					transform.position = new Vector3(minX, transform.position.y, transform.position.z);
				}
			}
		}
	}

	/// <summary>
	/// Copy of Camera.main's local position, refreshed in Start and after every zoom or key move;
	/// NonSerialized keeps it out of serialized data.
	/// </summary>
	[System.NonSerialized]
	public Vector3 CameraLocalPosition;
	/// <summary>
	/// Adds y to the camera's local z within the zoom limits, then moves the rig along z within
	/// [minZ, maxZ]. It uses the same snap-to-limit rules as the scroll and drag paths.
	/// </summary>
	void TransalteCamera(float y, float z)
	{
		AudioManager.Instance.SetPosition( Camera.main.transform.position );

		if( Camera.main.transform.localPosition.z + y > minDistance || y > 0)
		{
			if( Camera.main.transform.localPosition.z + y < maxDistance || y < 0)
			{
				Camera.main.transform.localPosition += new Vector3(0,0, y);
			}
			else if( y > 0)
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, maxDistance);
			}
		}
		else
		{
			if( y < 0)
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, minDistance);
			}
			else if( y > 0)
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, maxDistance);
			}
		}

		CameraLocalPosition = Camera.main.transform.localPosition;

		if (transform.position.z + z > minZ || z > 0)
		{
			if (transform.position.z + z < maxZ || z < 0) 
			{
				transform.Translate (0, 0, z);
			}
			else if( z > 0)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, maxZ);
			}
		}
		else
		{
			if( z > 0)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, maxZ);
			}
			else if( z < 0)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, minZ);
			}
		}
	}

	void OnLoadFinish()
	{
		
	}

	/// <summary>
	/// 返回1像素距离当前摄像机镜头的距离
	/// </summary>
	public static float GetWorldPerScreenPixel(Vector3 worldPoint)
	{
		Camera cam = Camera.main;
		if (cam == null)
			return 0;

		// Projects two screen points 100 pixels apart, vertically around the centre, at
		// worldPoint's distance from the camera plane. Their world distance divided by 100 gives
		// world units per pixel; the result is 0 when there is no main camera.
		Plane cutoutPlane = new Plane(cam.transform.forward, cam.transform.position);
		float distance = cutoutPlane.GetDistanceToPoint(worldPoint);
		float pixelOffset = 100f;

		return Vector3.Distance(cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2 - pixelOffset / 2, distance)), cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2 + pixelOffset / 2, distance))) / pixelOffset;
	}
    #region 新增加摄像机移动到指定坐标点

	float vSpeed;
	Vector3 vMoveTargetPos;

	bool isMoveComplete = false;
	/// <summary>
	/// Speed is the largest distance covered per FixedUpdate step, because Move passes it straight
	/// to MoveTowards.
	/// </summary>
	public void SetMovePos(Vector3 vTargetPos,float speed)
	{
		vSpeed = speed;
		isMoveComplete = false;
		vMoveTargetPos = vTargetPos;
	}

	public void Move()
	{
		transform.position = Vector3.MoveTowards (transform.position,vMoveTargetPos , vSpeed);
		// Finishing within 1 unit stops FixedUpdate from calling Move again, so it raises
		// MoveCameraCallBack once per glide.
		if(Vector3.Distance (transform.position,vMoveTargetPos) <= 1)
		{
			isMoveComplete = true;
			GuideManager.Instance.MoveCameraCallBack();
		}
	}

	public bool IsMoveComplete()
	{
		return isMoveComplete;
	}
    #endregion
}//class
