/*
 * Virtual joystick driven by screen input. Init creates the shared InputEvent and sets the control
 * rectangle and centre; each frame OnUpdate reads touches, and a drag that begins inside the
 * rectangle is tracked by finger ID until it ends. For every step, SetResult turns the touch point
 * into a clamped, scaled offset from the centre plus an eight-way direction, and the onStickBegin,
 * onStickMove and onStickEnd delegates receive that same InputEvent object.
 */
using UnityEngine;
using System;

public class Joystick_dev_dev
{
	/// <summary>
	/// One mutable record reused for every callback, so listeners that keep it see later updates.
	/// </summary>
	public class InputEvent
	{
	    public InputType inputType;
	    public Vector2 controlPoint;
	    public Vector2 deltaPosition;
	
	    public StickDirections controllerDir;
	
	    public TouchPhase touchPhase;
	    public int fingerID = -1;
	
	    /// <summary>
	    /// Unlike the mouse overload this does not call Reset, so deltaPosition and controllerDir
	    /// keep old values until SetResult runs.
	    /// </summary>
	    public void Apply(Touch _touch)
	    {
	        inputType = InputType.Input_Touch;
	        controlPoint = _touch.position;
	        touchPhase = _touch.phase;
	        fingerID = _touch.fingerId;
	    }
	
	    public void Apply(int mouseID, Vector3 position)
	    {
	        Reset();
	        inputType = InputType.Input_Mouse;
	        controlPoint = position;
	        fingerID = mouseID;
	    }
	    
	    //リセット
	    public void Reset() {
			inputType	= InputType.None;
	     	controlPoint = Vector2.zero;
	     	touchPhase	 = TouchPhase.Began;
	     	fingerID	 = -1;
	    	deltaPosition   = Vector2.zero;
	    	controllerDir   = StickDirections.None;
		}
	}

	
	public GameObject stickObject{ get; private set; }
	public Vector3 position{
		get{ return stickObject!=null ? stickObject.transform.position : Vector3.zero; }
		set{ if(stickObject != null) stickObject.transform.position = value; }
	}
	
	public InputEvent inputData;
	public float sensitivity = 1;
	public bool isDragable = true;
	
	private Rect controlRect;//width and height for screen size
	/// <summary>
	/// Reference point for offsets and directions, in the same coordinates as touch positions.
	/// </summary>
	private Vector2 centerPosition = Vector2.zero;
	
	/// <summary>
	/// Set while a drag is active; touch and mouse handling share it, so only one drag exists at a
	/// time.
	/// </summary>
	private bool isDragStart;//for mouse dragging
	
	public delegate void dgOnInputEvent(InputEvent input);
	public dgOnInputEvent onStickBegin;
	public dgOnInputEvent onStickMove;
	public dgOnInputEvent onStickEnd;

	/// <summary>
	/// Must run before OnUpdate, since it creates inputData; it also restores sensitivity to 1 and
	/// dragging to enabled.
	/// </summary>
	public void Init(Rect controlRect,Vector2 centerPosition)
	{
		inputData = new InputEvent();
		sensitivity = 1;
		isDragable = true;
		isDragStart = false;
		OnResize(controlRect,centerPosition);
	}

	public void Init(GameObject stick, Rect controlRect,Vector2 centerPosition)
	{
		this.stickObject = stick;
		Init(controlRect,centerPosition);
	}
	
	/// <summary>
	/// Drops all listeners and the InputEvent; call Init again before the next OnUpdate.
	/// </summary>
	public void Clear()
	{
		onStickBegin = null;
		onStickMove  = null;
		onStickEnd = null;
		inputData = null;
	}

	public void  OnUpdate()
	{
		OnTouchEvent();
	}
	
	public void OnResize(Rect controlRect,Vector2 centerPosition)
	{
        this.controlRect = controlRect;
        this.centerPosition = centerPosition;
	}

	public void OnMoveStick(Vector3 position)
	{
        if (stickObject != null)
        {
            stickObject.transform.position = position;
        }
	}


	void SetResult()
	{
		//calc direction and delta
		inputData.deltaPosition = GetDeltaPosition();
		inputData.controllerDir	= GetCurrDirection();
	}

    /// <summary>
    /// Starts a drag only when the press lands inside the rectangle, but keeps it while the button
    /// is held wherever the pointer goes. Begin and move fire only when isDragable is set; release
    /// fires end for any started drag.
    /// </summary>
    void OnMouseEvent()
    {
        if (Input.GetMouseButton(0))//drag!
        {
            if (isDragStart)
            {
                if(isDragable)
                {
                    inputData.Apply(0, Input.mousePosition);
                    SetResult();
                }
                else
                {
                    inputData.deltaPosition = Vector2.zero;
                    inputData.controllerDir	= StickDirections.None;
                }

                if (isDragable && this.onStickMove != null)
                {
                    this.onStickMove(inputData);
                }
            }
            else if (IsContain(Input.mousePosition))
            {
                isDragStart = true;
                if(isDragable)
                {
                    inputData.Apply(0, Input.mousePosition);
                    SetResult();
                }
                else
                {
                    inputData.deltaPosition = Vector2.zero;
                    inputData.controllerDir	= StickDirections.None;
                }

                if (isDragable && this.onStickBegin != null)
                {
                    this.onStickBegin(inputData);
                }
            }
        }
        if (Input.GetMouseButtonUp(0))//drag!
        {
            if (isDragStart && this.onStickEnd != null)
            {
                this.onStickEnd(inputData);
            }
            isDragStart = false;
        }
    }

    /// <summary>
    /// Tracks a single finger: a Began touch inside the rectangle claims the drag, and Moved,
    /// Stationary, Ended or Canceled touches from other fingers are ignored by the fingerID match.
    /// Callbacks fire whether or not isDragable is set.
    /// </summary>
    void OnTouchEvent()
    {
        //touch event
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.GetTouch(i);
            switch (t.phase)
            {
            case TouchPhase.Began:
                if(!isDragStart && IsContain(t.position))
                {
                    isDragStart = true;
                    if(isDragable)
                    {
                        inputData.Apply(t);
                        SetResult();
                    }
                    else
                    {
                        // The finger is recorded even without dragging, so its later move and end
                        // phases still match.
                        inputData.fingerID = t.fingerId;
                        inputData.deltaPosition = Vector2.zero;
                        inputData.controllerDir	= StickDirections.None;
                    }

                    if(this.onStickBegin!=null)
                    {
                        this.onStickBegin(inputData);
                    }
                }
                break;
            case TouchPhase.Moved:
            case TouchPhase.Stationary:
                if(t.fingerId == inputData.fingerID && isDragStart)
                {
                    if(isDragable)
                    {
                        inputData.Apply(t);
                        SetResult();
                    }
                    else
                    {
                        inputData.deltaPosition = Vector2.zero;
                        inputData.controllerDir	= StickDirections.None;
                    }

                    if(this.onStickMove!=null)
                    {
                        this.onStickMove(inputData);
                    }
                }
                break;
            case TouchPhase.Canceled:
            case TouchPhase.Ended:
                if(t.fingerId == inputData.fingerID && isDragStart)
                {
                    // Cleared before onStickEnd runs, so the end callback sees fingerID -1.
                    inputData.fingerID = -1;
                    if(this.onStickEnd!=null)
                    {
                        this.onStickEnd(inputData);
                    }
                    isDragStart = false;
                }
                break;
            }
        }
    }

	/// <summary>
	/// Clamps the point into the rectangle, subtracts the centre and scales. E.g. rect
	/// (0,0,200,200), centre (100,100), point (250,150): clamped to (200,150), delta (100,50) at
	/// sensitivity 1.
	/// </summary>
	Vector2 GetDeltaPosition()
	{
        Vector2 p = inputData == null ? Vector2.zero : inputData.controlPoint;
		Vector2 constraintP = ConfineController(p);
    	return (constraintP - centerPosition)*sensitivity; 

	}
	
	StickDirections GetCurrDirection()
	{
		float angle = Vector2Angle(centerPosition,inputData.controlPoint);
		float distance = Vector2.Distance(centerPosition,inputData.controlPoint);
		// Dead zone: within 5% of the rectangle width from the centre, using the unclamped point,
		// the direction is None; a 200-wide rectangle gives 10 pixels.
		if(distance > controlRect.width*0.05f)
		{
		
		// Eight 45-degree sectors centred on the axes: 0 is right, 90 up, 180 left, 270 down.
		if(angle > 337.5f || angle < 22.5f) return StickDirections.Right;
		else if(angle >= 22.5f && angle < 67.5f) return StickDirections.Right_Up;
		else if(angle >= 67.5f && angle < 112.5f) return StickDirections.Up;
		else if(angle >= 112.5f && angle < 157.5f) return StickDirections.Left_Up;
		else if(angle >= 157.5f && angle < 202.5f) return StickDirections.Left;
		else if(angle >= 202.5f && angle < 247.5f) return StickDirections.Left_Down;
		else if(angle >= 247.5f && angle < 292.5f) return StickDirections.Down;
		else if(angle >= 292.5f && angle < 337.5f) return StickDirections.Right_Down;
		}
		return StickDirections.None;
	}
	
	float Vector2Angle(Vector2 pos1,Vector2 pos2)
	{
		// Vector2.Angle is unsigned (0 to 180); the cross product's z equals -v.y, so points below
		// the centre map to 360 minus it, giving 0 to 360 counterclockwise. E.g. v=(0,-1): 90
		// becomes 270.
		Vector2 v = pos2-pos1;
		Vector2 v2 = new Vector2(1,0);
		float angle = Vector2.Angle(v,v2);
		if( Vector3.Cross(v,v2).z > 0)
		{
			angle = 360-angle;
		}
		return angle;
	}

	bool IsContain(Vector2 inputPos)
	{
		if(controlRect.Contains(inputPos))
		{
			return true;
		}
		return false;
	}

	Vector2 ConfineController(Vector2 inputPos)
	{
		//upper right
		Vector2 rightUpper = new Vector2(controlRect.x + controlRect.width, controlRect.y + controlRect.height);
        if (controlRect.x > inputPos.x)
        {
            inputPos.x = controlRect.x;
        }
        else if (rightUpper.x < inputPos.x)
        {
            inputPos.x = rightUpper.x;
        }
        if (controlRect.y > inputPos.y)
        {
            inputPos.y = controlRect.y;
        }
        else if (rightUpper.y < inputPos.y)
        {
            inputPos.y = rightUpper.y;
        }
		return inputPos;
	}
}
