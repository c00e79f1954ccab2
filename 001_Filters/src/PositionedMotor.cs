using UnityEngine;

/// <summary>
/// Marks a motor as part of an encoder-motor pair
/// </summary>
public class PositionedMotor : RobotMotor { }
