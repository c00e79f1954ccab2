/*
 * Lets a user measure distances and turn angles from a robot: in MULTIPLE mode, left clicks on a
 * terrain layer place waypoints, right clicks remove the newest one, and nearby goal objects get
 * their own measurement lines. All tapes and waypoints live in the shared
 * GlobalVarsMeasurementToolKit lists. Each active frame, Update refreshes the robot and camera,
 * draws the heading ray, handles clicks, adds or drops goal tapes, and then DrawTapes rewrites
 * every line and label. User tapes form a chain ordered by Index, from the robot through
 * _lstWaypoints, so the tape list and the waypoint list must be changed together. When the robot
 * comes close to the first waypoint, that leg is dropped and the next one is re-anchored at the
 * robot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Toolkit : MonoBehaviour {

	#region Globals
	/// <summary>
	/// Of these, only MULTIPLE makes mouse clicks add or remove waypoints in Update.
	/// </summary>
	public enum WPMode { NONE,SINGLE,MULTIPLE,SETGOAL }
	public Rect ToolKitWindowRect;
	/// <summary>
	/// The value is shifted into a one-bit layer mask in getValidSpot, so it must be 0 to 31; the
	/// default 8 gives mask 256.
	/// </summary>
	public int RVWOTerrainLayerIndex { set { _RVWOTerrainLayerIndex = value; } }
	private int _RVWOTerrainLayerIndex = 8;
	
	/// <summary>
	/// Caps the number of user tapes, and is also the divisor for the label colour index, so it
	/// must be above zero and no larger than listColor's count.
	/// </summary>
	public int MaxWayPointsCount = 2;
	public bool useMainCamera = true;
	
	private Vector3 RobotPostion;
	private Vector3 TargetPoint;
	
	private Transform OBJ;
	private Camera cam;
	private GameObject RobotHeadingLine;
	public Camera cameraToUse;
	public GameObject WayPointPrefab;
	public Transform WayPointsRoot;
	public GameObject LabelPrefab;
	public Transform LabelsRoot;
	public GameObject LineSegPrefab;
	public GameObject LineSegHeadingPrefab;
	public Transform LineSegmentRoot;
	
	/// <summary>
	/// Used as both start and end width of every line renderer made here.
	/// </summary>
	public float wid = 0.01f;
	
	// Goal/Objects Tracking
	public bool EnableObjectTracking = true;
	public bool TrackObjectsinRobotsFOV = false;
	public bool TrackObjectsinCameraView = true;
	public List<GameObject> GoalsToTrack = new List<GameObject>();
	/// <summary>
	/// Full cone angle; IsGOALinFOV halves it, so 135 means 67.5 degrees either side of the
	/// heading.
	/// </summary>
	public float FOVRange = 135f;
	/// <summary>
	/// Goals farther than this from the robot get no tape, and their existing tapes are removed.
	/// </summary>
	public float MeasurementRadius = 3f;
	
	// WayPoints
	public float WayPointsAllowedMaxRadius = 4f;
	/// <summary>
	/// A click is rejected if it lands within this distance of the last user tape's end, or of the
	/// robot when there are no user tapes.
	/// </summary>
	public float WayPointsAllowedMinRadius = 0.1f;
	public Texture2D StickyLeftIcon;
	public Texture2D StickyRightIcon;
	public List<Rect> RectsToAvoid = new List<Rect>();
	/// <summary>
	/// Added to the clicked hit point and again to both ends of every tape line in DrawTapes.
	/// </summary>
	public Vector3 WayPointElevationFactor;
	public Vector3 HeadingElevationFactor;
	private float RayCastDistance = 1000f;
	private LineRenderer lr;
	private LineRenderer lrRobotHeading;
		
	public List<Color> listColor = new List<Color>() { Color.cyan, Color.green, Color.white };
	public Color defaultObjectColor = Color.red;
	
	public float RobotReachedWayPointDistThreshHold = 0.1f;
	/// <summary>
	/// Current mode; oldMode keeps the value it had before the last Set*Mode call, except
	/// SetGOALWPMode, which does not record it.
	/// </summary>
	private Toolkit.WPMode mode;
	private Transform robot;
	private float angle;
	/// <summary>
	/// Copied from robot.forward each frame, before clicks and DrawTapes use it as the reference
	/// for angles.
	/// </summary>
	private Vector3 Headingdir;
	
	public float HeadingRayLength;
	
	private Toolkit.WPMode oldMode = Toolkit.WPMode.NONE;

	public GameObject LabelPrefabLeft;
	public GameObject LabelPrefabRight;
	
	#endregion

	#region MonoBehaviour Methods
	
	void Start () 
	{

		// The camera is chosen again every frame in Update, so switching useMainCamera later still
		// takes effect.
		if (useMainCamera)
		{
			cam = Camera.main;
		}
		else
		{
			cam = cameraToUse;
		}
		
		FindRobotForStartingWayPoint();
		
		// The heading line is stored in the shared globals, and its renderer is cached in
		// lrRobotHeading, which Update and SetTapeVisible drive.
		GlobalVarsMeasurementToolKit._RobotHeadingLine = Instantiate(LineSegHeadingPrefab) as GameObject;
		GlobalVarsMeasurementToolKit._RobotHeadingLine.name = "HEADING";
		lrRobotHeading = GlobalVarsMeasurementToolKit._RobotHeadingLine.GetComponent<LineRenderer>();
		lrRobotHeading.SetWidth(wid, wid);
		GlobalVarsMeasurementToolKit._RobotHeadingLine.transform.parent = LineSegmentRoot;
		lrRobotHeading.transform.parent = LineSegmentRoot;
		
		RectsToAvoid.Add(ToolKitWindowRect);
		
		DontDestroyOnLoad( this );
	}
	
	void Update () 
	{
		// Everything depends on a scene object named BrainCube; without it, the shared state is
		// reset and this toolkit object is destroyed.
		if (GameObject.Find("BrainCube") == null)
		{
			GlobalVarsMeasurementToolKit.Reset();
			Destroy(gameObject);
		}

		if (GlobalVarsMeasurementToolKit._IsON)
		{
			
			if (robot == null)
			{
				// When the robot was not found at Start, it is looked up again here every frame
				// until ChallengeManager has one.
				robot = GameObject.Find("BrainCube").GetComponent<ChallengeManager>().currentRobot.transform;
				if (robot == null)
				{
					Debug.Log("Missing Robot!");
				}
			}
			else
			{
                
                angle = -robot.transform.rotation.eulerAngles.y;
            }
			
			if (robot != null)
			{			
				if (useMainCamera)
				{
					cam = Camera.main;
				}
				else
				{
					cam = cameraToUse;
				}
				
				Headingdir = robot.forward;
				// The heading ray runs from the robot HeadingRayLength units along its forward
				// direction, with both ends raised by HeadingElevationFactor.
				lrRobotHeading.SetPosition(0, robot.position + HeadingElevationFactor);
				lrRobotHeading.SetPosition(1, robot.position + Headingdir * HeadingRayLength + HeadingElevationFactor);
				
					// hotControl is zero only when no IMGUI control owns the mouse, so clicks on
					// GUI buttons do not place waypoints.
					if (Input.GetMouseButtonDown(0) && GUIUtility.hotControl == 0)
					{
						
						// Both values are read before the new tape is added: the count enforces
						// the cap, and the max index picks the label side, the colour and the new
						// tape's index.
						int usertapeCount = getUSERTapeCount();
						int usertapeMaxIndex = getUSERTapeMaxIndex();
						TargetPoint = getValidSpot(Input.mousePosition);
						// Vector3.zero is how getValidSpot reports a missed ray or a point outside
						// the allowed radii.
						if (TargetPoint == Vector3.zero)
						{
							return;
						}
						
						if (mode == Toolkit.WPMode.SINGLE)
						{
						}
						else if (mode == Toolkit.WPMode.MULTIPLE)
						{
							// With the default of 2, a third click is ignored once two user tapes
							// exist.
							if (usertapeCount > (MaxWayPointsCount - 1))
							{
								return;
							}
								
							GameObject goWayPoint = Instantiate(WayPointPrefab, TargetPoint, Quaternion.identity) as GameObject;
							goWayPoint.transform.parent = WayPointsRoot;
							GlobalVarsMeasurementToolKit._lstWaypoints.Add(goWayPoint);
							
							GameObject goTargetLineSegment = Instantiate(LineSegPrefab) as GameObject;
							lr = goTargetLineSegment.GetComponent<LineRenderer>();
							lr.SetWidth(wid, wid);
							goTargetLineSegment.transform.parent = LineSegmentRoot;
							
							
							GameObject goLabel;
							// Example: on the first click the max index is 0, so the label comes
							// from the right prefab; on the next click it is 1, so it comes from
							// the left one.
							if (usertapeMaxIndex%2 == 1)
							{
								goLabel = Instantiate(LabelPrefabLeft) as GameObject;
							}
							else
							{
								goLabel = Instantiate(LabelPrefabRight) as GameObject;	
							}
									goLabel.GetComponent<GUIText>().text = string.Empty;
									// Example with three colours and MaxWayPointsCount 2: max
									// index 3 gives 3 % 2 = 1, so green is used.
									goLabel.GetComponent<GUIText>().material.color = listColor[usertapeMaxIndex%MaxWayPointsCount];
									goLabel.GetComponent<ObjectLabel>().cameraToUse = cam;
									goLabel.GetComponent<ObjectLabel>().target = goWayPoint.transform;
									goLabel.transform.parent = LabelsRoot;
									
							try{		
								// The first leg runs from the robot to _lstWaypoints[0]; later
								// legs join the last two list entries, which is why the waypoint
								// was appended above first.
								if (usertapeCount == 0) // starting waypoint
								{// starting point is robot
									// getUSERTapeMaxIndex returns 0 on an empty list, so the first
									// tape gets index 1; indices keep growing after earlier legs
									// are removed.
									AddTape("usertape", (usertapeMaxIndex+1) , TapeType.USER, robot.gameObject, GlobalVarsMeasurementToolKit._lstWaypoints[0], GlobalVarsMeasurementToolKit._lstWaypoints, goLabel, goTargetLineSegment);
								}
								else
								{
									AddTape("usertape", (usertapeMaxIndex+1), TapeType.USER, GlobalVarsMeasurementToolKit._lstWaypoints[(GlobalVarsMeasurementToolKit._lstWaypoints.Count - 2)], GlobalVarsMeasurementToolKit._lstWaypoints[(GlobalVarsMeasurementToolKit._lstWaypoints.Count - 1)], GlobalVarsMeasurementToolKit._lstWaypoints, goLabel, goTargetLineSegment);
								}
							}
							catch (UnityException e)
							{
								Debug.Log(e.Message + "  " + e.StackTrace);
							}
						}
						else if (mode == Toolkit.WPMode.SETGOAL)
						{
						}
					}
					
					// Removing Waypoints on Right click
					if (Input.GetMouseButtonUp(1) && GUIUtility.hotControl == 0)
					{
						
						// On right-button release, the highest-index user tape is cleared, which
						// destroys its end waypoint, and the last _lstWaypoints entry is dropped
						// to keep the two lists matched.
						int usertapeCount = getUSERTapeCount();
						int usertapeMaxIndex = getUSERTapeMaxIndex();
						if (mode == Toolkit.WPMode.MULTIPLE && usertapeCount > 0)
						{
							clearThisTape(getTapeByTypeIndex(TapeType.USER, usertapeMaxIndex));
							if (GlobalVarsMeasurementToolKit._lstWaypoints.Count > 0)
							{
								GlobalVarsMeasurementToolKit._lstWaypoints.RemoveAt(GlobalVarsMeasurementToolKit._lstWaypoints.Count - 1);
							}
						}
					}
					
					if (EnableObjectTracking)
					{
						TrackObjectsInFOV();
					}
					
					// Labels get the current camera before DrawTapes writes their text.
					UpdateTape();
					DrawTapes();
			}
		}

	}
	#endregion
	
	#region Public Methods
	/// <summary>
	/// Switching off also forces mode to NONE without saving the previous mode to oldMode.
	/// </summary>
	public void TurnONOFF(bool on)
	{
		GlobalVarsMeasurementToolKit._IsON = on;
		SetTapeVisible(GlobalVarsMeasurementToolKit._IsON);
		if (on == false)
		{
			mode = Toolkit.WPMode.NONE;
		}
	}
	
	public bool IsON()
	{
		return GlobalVarsMeasurementToolKit._IsON;
	}
	
	public void SetSingleWPMode()
	{
		oldMode = mode;
		mode = Toolkit.WPMode.SINGLE;
	}
	public void SetMultipleWPMode()
	{
		oldMode = mode;
		mode = Toolkit.WPMode.MULTIPLE;
	}
	
	/// <summary>
	/// clearTapes removes only the labels and lines of user tapes; the waypoint objects are
	/// destroyed here, and goal tapes are left in place.
	/// </summary>
	public void ClearWayPoints()
	{
		clearTapes();
		
		if (GlobalVarsMeasurementToolKit._lstWaypoints.Count > 0)
		{
			foreach (GameObject go in GlobalVarsMeasurementToolKit._lstWaypoints )
			{
				Destroy(go) ;
			}
		}
		GlobalVarsMeasurementToolKit._lstWaypoints.Clear();
	}
	
	public void SetWPModeNone()
	{
		oldMode = mode;
		mode = Toolkit.WPMode.NONE;
	}
	
	public Toolkit.WPMode GetMode() 
	{ 
		return mode ; 
	}
	
	public Toolkit.WPMode GetPrevMode() 
	{ 
		return oldMode ; 
	}
	
	/// <summary>
	/// Sets the goal WP mode.
	/// 
	/// This can only be set via menu options. it can not be interrupted by mouse clicks
	/// </summary>
	public void SetGOALWPMode()
	{
		mode = Toolkit.WPMode.SETGOAL;
	}

	/// <summary>
	/// Adds the goals. USE GIVEN NAME AS TAPE NAME WITH AN INTEGER APPENDED TO IT
	/// </summary>
	/// <param name='Goal'>
	/// Goal.
	/// </param>
	public void AddGoals(string Name, GameObject Goal)
	{
		// Returns early when a tape of that name exists, so calling this every frame for a visible
		// goal creates its tape only once; robot must already be set.
		if (!IsTapeExists(Name))
		{
			GameObject goTargetLineSegment = Instantiate(LineSegPrefab) as GameObject;
			lr = goTargetLineSegment.GetComponent<LineRenderer>();
			lr.SetWidth(wid, wid);
			goTargetLineSegment.transform.parent = LineSegmentRoot;
		
			List<GameObject> t = new List<GameObject>();
			t.Add(Goal);
			GameObject label = Instantiate(LabelPrefab) as GameObject;
			label.GetComponent<GUIText>().text = string.Empty;
			label.GetComponent<ObjectLabel>().cameraToUse = cam;
			label.GetComponent<ObjectLabel>().target = Goal.transform;
			label.GetComponent<GUIText>().material.color = defaultObjectColor;
			label.transform.parent = LabelsRoot;
			AddTape(Name, (getGOALTapeMaxIndex() + 1), TapeType.GOAL, robot.gameObject, Goal, t , label, goTargetLineSegment);
		}
	}
	
	/// <summary>
	/// Tracks the objects in FOV.
	/// </summary>
	public void TrackObjectsInFOV()
	{
		// The name suffix is the goal's position among goals passing the check this frame, e.g.
		// the second passing goal named Cube becomes Cube1.
		int count = 0;
		foreach ( GameObject t in GoalsToTrack )
		{
			if (t != null)
			{
				// Measuring with GOALS in Camera Only
				if ( TrackObjectsinCameraView == true)
				{
					if ( t.gameObject.IsVisibleFrom( cam ) == true && IsGOALinRadius( t.transform.position ) == true )
					{
						AddGoals(t.name + (count++).ToString(), t);
					}
				}
				else if ( TrackObjectsinRobotsFOV == true && IsGOALinFOV( t.transform.position ) == true )
				{
					AddGoals(t.name + (count++).ToString(), t);
				}
			}
		}
		
		// Iterates a ToList copy because clearThisTape removes entries from _Tapes.
		foreach ( Tape tp in GlobalVarsMeasurementToolKit._Tapes.ToList() )
		{
			if ( tp.Type == TapeType.GOAL )
			{
				// For goal tapes, WayPoints holds only the goal object itself (see AddGoals), so
				// this checks whether the goal still exists.
				if ( tp.WayPoints[0].gameObject == null)
				{
					clearThisTape(tp);
				}
				else if ( TrackObjectsinCameraView == true)
				{
					if ( tp.WayPoints[0].gameObject.IsVisibleFrom( cam ) == false || IsGOALinRadius( tp.WayPoints[0].gameObject.transform.position ) == false )
					{
						clearThisTape(tp);
					}
				}
				else if ( TrackObjectsinRobotsFOV == true && IsGOALinFOV( tp.EndPoint.transform.position ) == false )
				{
					clearThisTape(tp);
				}
			}
		}
		
	}
	
	// MOUSE CLICK/HOVER OPERATIONS
	/// <summary>
	/// Gets the valid spot location of thr mouse click. Terrain layer needs to be set before.
	/// </summary>
	/// <returns>The valid spot.</returns>
	/// <param name="mousePosition">Mouse position.</param>
	public Vector3 getValidSpot(Vector3 mousePosition)
	{
		// Example: index 8 gives 1 << 8 = 256, so the ray hits only colliders on layer 8.
		int layer_mask = 1 << _RVWOTerrainLayerIndex;
        RaycastHit hit;
		// Casts through the camera chosen in Update, which is cameraToUse when useMainCamera is off.
		Ray ray = cam.ScreenPointToRay (mousePosition);
		
		if (Physics.Raycast (ray, out hit, RayCastDistance, layer_mask))
		{
			// Example with the defaults: a hit 5 m from the robot fails the 4 m limit, and a hit
			// 0.05 m from the last waypoint fails the 0.1 m minimum.
			if ( (Measurements.Distance3D(robot.position, hit.point) < WayPointsAllowedMaxRadius) && (getDistanceFromLastPoint( hit.point ) > WayPointsAllowedMinRadius) )
			{
				return ( hit.point + WayPointElevationFactor );
			}
		}
		
		return Vector3.zero;
	}
	
	public bool MouseOver()
	{
		Vector2 mousePos = Input.mousePosition;
		// Input.mousePosition counts y from the bottom, while GUI rects count from the top; on a
		// 600-pixel screen, y = 100 becomes 500.
		mousePos.y = Screen.height - Input.mousePosition.y;
		
		return ToolKitWindowRect.Contains(mousePos);
	}
	#endregion
	
	#region Tapes & Labels
	
	/// <summary>
	/// User tapes are always appended; goal tapes are appended only if no tape has the same name
	/// yet.
	/// </summary>
	private void AddTape(string Name, int index, TapeType type, GameObject startingPoint, GameObject endPoint, List<GameObject> wayPoints , GameObject label, GameObject lineSegment)
	{
		if (type == TapeType.USER)
		{
			GlobalVarsMeasurementToolKit._Tapes.Add(new Tape(Name, index, type, startingPoint, endPoint, wayPoints , label, lineSegment));
		}
		else
		{
			if ( ( type == TapeType.GOAL ) && ( GlobalVarsMeasurementToolKit._Tapes.FirstOrDefault(item => (item.Name == Name)) == null) )
			{
				GlobalVarsMeasurementToolKit._Tapes.Add(new Tape(Name, index, type, startingPoint, endPoint, wayPoints , label, lineSegment));
			}
		}
	}
	
	private bool IsTapeExists(string Name)
	{
		return (GlobalVarsMeasurementToolKit._Tapes.FirstOrDefault(item => (item.Name == Name)) != null);
	}
	
	private void UpdateTape()
	{
		foreach (Tape tp in GlobalVarsMeasurementToolKit._Tapes.ToList())
		{
			if (tp.Type == TapeType.USER && (mode == Toolkit.WPMode.MULTIPLE || (mode == Toolkit.WPMode.NONE  && oldMode == Toolkit.WPMode.MULTIPLE)))
			{
				
			}
			tp.Label.GetComponent<ObjectLabel>().cameraToUse = cam;
		}
	}
	
	private void DrawTapes()
	{
		// The lowest user index is the leg from the robot to the next waypoint; it is 0 when there
		// are no user tapes.
		int minUserTapeIndex = getUSERTapeMinIndex();
		// Both actions are deferred until after the loop because they remove entries from _Tapes,
		// and removing them while the foreach runs would throw.
		bool UpdateStartpoint = false;
		bool ClearTapes = false;
		foreach (Tape tp in GlobalVarsMeasurementToolKit._Tapes)
		{
			LineRenderer lrc = tp.LineSegment.GetComponent<LineRenderer>();

			lrc.SetPosition(0, tp.StartPoint.transform.position + WayPointElevationFactor);
			lrc.SetPosition(1, tp.EndPoint.transform.position + WayPointElevationFactor);
			
			float dist = Measurements.Distance3D(tp.StartPoint.transform.position, tp.EndPoint.transform.position);
			// Rounds to two decimals: 1.23456 becomes 123.456, which rounds to 123, giving 1.23.
			dist = Mathf.Round(dist * 100) / 100;
						
			// The robot is within the threshold of the first waypoint, so the chain advances after
			// the loop.
			if (tp.Index == minUserTapeIndex && dist < RobotReachedWayPointDistThreshHold)
			{
				UpdateStartpoint = true;
			}
			
			// The robot has moved beyond the allowed radius from the first waypoint, so all user
			// waypoints are cleared after the loop.
			if (tp.Index == minUserTapeIndex && dist > WayPointsAllowedMaxRadius)
			{
				ClearTapes = true;
			}
			 
			Vector3 hVec = (tp.EndPoint.transform.position - tp.StartPoint.transform.position);
			
			// The first leg and goal tapes are measured against the robot heading; later legs are
			// measured against the previous leg of the same type, giving the turn at each
			// waypoint.
			if (tp.Index == minUserTapeIndex || tp.Type == TapeType.GOAL)
			{
					angle = Measurements.AngleWithDirection(Headingdir, hVec, robot.up);
			}
			else if (tp.Index > minUserTapeIndex)
			{
				Tape prevTape = getTapeByTypeIndex(tp.Type, tp.Index - 1);
				Vector3 prevHvec = (prevTape.EndPoint.transform.position - prevTape.StartPoint.transform.position);
				angle = Measurements.AngleWithDirection(prevHvec, hVec, robot.up);
			}
			angle = Mathf.Round(angle * 100) / 100;
			// Positive angles get an explicit sign: 12.5 shows as "+12.5", and -3 stays "-3".
			string angleDegree = angle < 0 ? angle.ToString() : "+" + angle.ToString();
			// The sign of the turn decides which side the sticky label sits on.
			if (angle < 0)
			{
				SetStickyLabelLeft(tp.Label);
			}
			else
			{
				SetStickyLabelRight(tp.Label);
			}
			
			if ( tp.Type == TapeType.USER )
			{
				tp.Label.GetComponent<GUIText>().text = dist.ToString() + " m \n" + angleDegree;
			}
			else if ( tp.Type == TapeType.GOAL )
			{
				tp.Label.GetComponent<GUIText>().text = dist.ToString() + " m \n" + angleDegree;
			}
		}
		
		if (UpdateStartpoint)
		{
			MoveCurrentWayPointNext();
		}
		
		if (ClearTapes)
		{
			ClearWayPoints();
		}
	}
	
	private float getDistanceFromLastPoint(Vector3 point)
	{
		// Uses the end of the highest-index user tape, or the robot when there are none.
		Tape lastTape = GlobalVarsMeasurementToolKit._Tapes.Where(rs => rs.Type == TapeType.USER).OrderByDescending(rs => rs.Index).FirstOrDefault();
		return lastTape != null ? Measurements.Distance3D(lastTape.EndPoint.transform.position, point) : Measurements.Distance3D(robot.position, point);
	}
	
	private void SetTapeVisible(bool show)
	{
		if (lrRobotHeading != null)
		{
			lrRobotHeading.enabled = show;
		}
		
		// User tapes all share _lstWaypoints as WayPoints, so each waypoint mesh is toggled once
		// per user tape; goal objects themselves are never hidden.
		foreach (Tape tp in GlobalVarsMeasurementToolKit._Tapes)
		{
			LineRenderer lrc = tp.LineSegment.GetComponent<LineRenderer>();		
				
			lrc.enabled = show;
	
			tp.Label.GetComponent<GUIText>().enabled = show;
			tp.Label.GetComponent<GUITexture>().enabled = show;
			tp.Label.GetComponent<ObjectLabel>().enabled = show;
		 
			if ( tp.Type != TapeType.GOAL )
			{
				foreach (GameObject wp in tp.WayPoints)
				{
					wp.GetComponentInChildren<MeshRenderer>().enabled = show;
				}
			}
		}
	}
	
	
	private void clearTapes()
	{
		// FindAll returns a new list, so removing from _Tapes inside this loop is allowed; the
		// waypoint objects are not destroyed here.
		foreach (Tape tp in GlobalVarsMeasurementToolKit._Tapes.FindAll(s => s.Type == TapeType.USER))
		{
			if (tp != null)
			{
				Destroy(tp.Label);
				Destroy(tp.LineSegment);
				
				GlobalVarsMeasurementToolKit._Tapes.Remove(tp);
			}
		}
	}
	
	/// <summary>
	/// Returns false for a null tape, which is what getTapeByTypeIndex gives on a miss; callers
	/// must update _lstWaypoints themselves.
	/// </summary>
	private bool clearThisTape(Tape tp)
	{
		
		if (tp != null)
		{
			if (tp.Type != TapeType.GOAL)
			{
				// A user tape's end point is its own waypoint and is destroyed with it; a goal
				// tape's end is the tracked scene object and is kept.
				Destroy(tp.EndPoint);
			}
			Destroy(tp.Label);
			Destroy(tp.LineSegment);
			GlobalVarsMeasurementToolKit._Tapes.Remove(tp);
			return true;
		}
		return false;
	}
	
	public int getUSERTapeCount()
	{
		return GlobalVarsMeasurementToolKit._Tapes.FindAll(s => s.Type == TapeType.USER).Count;
	}
	private int getGOALTapeCount()
	{
		return GlobalVarsMeasurementToolKit._Tapes.FindAll(s => s.Type == TapeType.GOAL).Count;
	}
	
	private int getUSERTapeMaxIndex()
	{
		Tape t = GlobalVarsMeasurementToolKit._Tapes.Where(rs => rs.Type == TapeType.USER).OrderByDescending(rs => rs.Index).FirstOrDefault();
		// Returning 0 for "none" is what lets ResetRobot treat an index above zero as proof that a
		// tape exists.
		return (t != null) ? t.Index : 0 ; 
	}
	
	private int getUSERTapeMinIndex()
	{
		Tape t = GlobalVarsMeasurementToolKit._Tapes.Where(rs => rs.Type == TapeType.USER).OrderBy(rs => rs.Index).FirstOrDefault();
		return (t != null) ? t.Index : 0 ; 
	}
	
	private int getGOALTapeMaxIndex()
	{
		Tape t = GlobalVarsMeasurementToolKit._Tapes.Where(rs => rs.Type == TapeType.GOAL).OrderByDescending(rs => rs.Index).FirstOrDefault();
		return (t != null) ? t.Index : 0 ; 
	}
	
	private int getGOALTapeMinIndex()
	{
		Tape t = GlobalVarsMeasurementToolKit._Tapes.Where(rs => rs.Type == TapeType.GOAL).OrderBy(rs => rs.Index).FirstOrDefault();
		return (t != null) ? t.Index : 0 ; 
	}

	private Tape getTapeByTypeIndex(TapeType type, int index)
	{
		// List.Find returns null when no tape matches.
		return ( GlobalVarsMeasurementToolKit._Tapes.Find (s => s.Type == type && s.Index == index ));
	}
	
	private bool IsGOALinFOV( Vector3 goalPos )
	{
		// FOVRange is halved, so the test uses an angle on either side of the heading, and the
		// goal must also be within MeasurementRadius.
		return ( Measurements.IsInFieldOfVision( robot.position, goalPos, Headingdir, FOVRange/2f ) && Measurements.Distance3D( robot.position, goalPos) <= MeasurementRadius );
	}
	
	private bool IsGOALinRadius( Vector3 goalPos )
	{
		return ( Measurements.Distance3D( robot.position, goalPos) <= MeasurementRadius );
	}
	
	/// <summary>
	/// Drops the leg that was just reached, re-anchors the new first leg at the robot, and removes
	/// the reached waypoint from the front of _lstWaypoints so the list and the chain stay aligned.
	/// </summary>
	private void MoveCurrentWayPointNext()
	{
		int MinUserTapeIdx = getUSERTapeMinIndex();
		clearThisTape(getTapeByTypeIndex(TapeType.USER, MinUserTapeIdx));
		
		Tape t = getTapeByTypeIndex(TapeType.USER, getUSERTapeMinIndex());
		if (t != null)
		{
			t.StartPoint = robot.gameObject;
		}
	
		GlobalVarsMeasurementToolKit._lstWaypoints.RemoveAt(0);
	}
	
	#endregion
	
	#region Sticky Label Positioning
	
	private void SetStickyLabelLeft(GameObject label)
	{
		// For Sticky Label left
		if (label != null)
		{
			// The left and right variants differ only in the text offset, the inset x and the
			// icon.
			label.GetComponent<GUIText>().pixelOffset = new Vector2(-90,50);
			label.GetComponent<GUITexture>().pixelInset = new Rect(300, 262+28, -695, -550);
			label.GetComponent<GUITexture>().texture = StickyLeftIcon;
		}
	}
	
	private void SetStickyLabelRight(GameObject label)
	{
		// For Sticky Label Right
		if (label != null)
		{
			label.GetComponent<GUIText>().pixelOffset = new Vector2(45,50);
			label.GetComponent<GUITexture>().pixelInset = new Rect(390, 262+28, -695, -550);
			label.GetComponent<GUITexture>().texture = StickyRightIcon;
		}
	}
	
	#endregion
	
	#region Utility Methods
	
	/// <summary>
	/// Finds the robot for starting way point. 
	///
	/// This also registers our ResetRobot method to the RobotLoaded Event of the ChallengeManager.
	/// </summary>
	public void FindRobotForStartingWayPoint()
	{
		ChallengeManager cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
		
		if (cm != null) 
		{ 
			cm.RobotLoaded -= ResetRobot; // Always make sure we don't have double registrations on this event
			cm.RobotLoaded += ResetRobot; // If not done, We'll get multiple calls of this function
			// Sometimes robot is already loaded at this point so We will explicitly call this method from the current scope as well.
			if (cm.currentRobot) ResetRobot(cm.currentRobot.transform);
		}
		
		// robot can still be null here if no manager or robot exists yet; Update keeps retrying
		// through BrainCube.
		if (robot == null)
		{
			Debug.Log("Missing Robot!");
			return;
		} 
	}
	
	/// <summary>
	/// Resets the robot. It's called after RobotLoaded Event is raised by challenge manager.
	/// </summary>
	/// <param name='robot'>Robot.</param>
	public void ResetRobot(Transform robot)
	{
		// Only the lowest-index user tape and the lowest-index goal tape are re-anchored to the
		// new robot; other tapes keep their start points.
		this.robot = robot;
		int usertapeMinIndex = getUSERTapeMinIndex();
		if ( usertapeMinIndex > 0)
		{
			getTapeByTypeIndex(TapeType.USER, usertapeMinIndex).StartPoint = robot.gameObject;
		}
		int goaltapeMinIndex = getGOALTapeMinIndex();
		if ( goaltapeMinIndex > 0)
		{
			getTapeByTypeIndex(TapeType.GOAL, goaltapeMinIndex).StartPoint = robot.gameObject;
		}
	}

	#endregion
	
}
