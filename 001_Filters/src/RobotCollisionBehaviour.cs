using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of level objects that react to robots touching them. A collider belongs to a robot when a
/// RobotControl sits on it or above it; contact is tracked per robot, not per collider.
/// </summary>
public abstract class RobotCollisionBehaviour : MonoBehaviour
{
	private readonly HashSet<RobotControl> touchedRobots = new HashSet<RobotControl>();
	private readonly Dictionary<RobotControl, int> collidersInside = new Dictionary<RobotControl, int>();

	private static RobotControl RobotOf(Collider c)
	{
		for (var t = c.transform; t != null; t = t.parent) {
			var robot = t.GetComponent<RobotControl>();
			if (robot != null) {
				return robot;
			}
		}
		return null;
	}

	/// <summary>True only for the first contact ever made by a given robot.</summary>
	protected bool IsFirstRobotCollision(Collider c)
	{
		var robot = RobotOf(c);
		return robot != null && touchedRobots.Add(robot);
	}

	/// <summary>True when c is a robot's collider and no other collider of that robot is inside yet.</summary>
	protected bool CollisionEnterIsBeginRobot(Collider c)
	{
		var robot = RobotOf(c);
		if (robot == null) {
			return false;
		}
		int inside;
		collidersInside.TryGetValue(robot, out inside);
		collidersInside[robot] = inside + 1;
		return inside == 0;
	}

	/// <summary>True when c is a robot's collider; counts it as having left.</summary>
	protected bool CollisionExitIsRobot(Collider c)
	{
		var robot = RobotOf(c);
		if (robot == null) {
			return false;
		}
		int inside;
		collidersInside.TryGetValue(robot, out inside);
		if (inside <= 1) {
			collidersInside.Remove(robot);
		} else {
			collidersInside[robot] = inside - 1;
		}
		return true;
	}
}
