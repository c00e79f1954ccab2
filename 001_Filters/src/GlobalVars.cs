using System.Collections.Generic;
using System.IO;									//For accessing files like output of project
using UnityEngine;
using System;
using System.Text;                      		    //Don't forget to add this line to use StringBuilder

/// <summary>
/// Holds the objects that make up one measuring tape; the constructor stores the given list itself,
/// so later changes to that list show up in WayPoints.
/// </summary>
public class Tape
{   // this will hold the data for a 3d tape measurent...
    public string Name;
    public int Index;               // which measurement number it reprsents in the lif (Ex. 5th measurement)
    public TapeType Type;
    public GameObject Label;
    public GameObject LineSegment;

    public GameObject StartPoint;       // starting tape robot waypoint
    public GameObject EndPoint;         // ending tape robot waypoint

    public List<GameObject> WayPoints = new List<GameObject>(); //this  is all of the points along the line 
    public Tape(string Name, int index, TapeType type, GameObject startingPoint, GameObject endPoint, 
        List<GameObject> wayPoint, GameObject label, GameObject lineSegment)
    {
        this.Name = Name;
        Index = index;
        Type = type;

        WayPoints = wayPoint;       // includes points along line
        this.Label = label;
        LineSegment = lineSegment;

        this.StartPoint = startingPoint;
        EndPoint = endPoint;


    }
}

/// <summary>
/// Static state shared by the measuring tool; it lives for the whole session unless Reset is
/// called.
/// </summary>
public static class GlobalVarsMeasurementToolKit
{
    public static GameObject _RobotHeadingLine;

    /// <summary>
    /// Checks if the Tool is Turned ON. i.e. Status Changes when user presses the measurement tool button. Can be used for MouseOrbit calculations.
    /// </summary>
    public static bool _IsON = false;

    public static bool _IsCreatedAlready = false;

    public static List<Tape> _Tapes = new List<Tape>();
    public static List<GameObject> _lstWaypoints = new List<GameObject>();

    /// <summary>
    /// Clears only the lists and flags; the tape objects themselves are not destroyed here.
    /// </summary>
    public static void Reset()
    {
        _IsON = false;
        _RobotHeadingLine = null;

        _lstWaypoints.Clear();
        _Tapes.Clear();

        // Cleared last so the tool is marked as not built only after its lists are empty.
        _IsCreatedAlready = false;
    }
}
