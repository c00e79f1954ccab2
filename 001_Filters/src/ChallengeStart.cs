using UnityEngine;

// This component represents a starting point on the map
// and is used to find a specific Start Point and spawn a
// robot there.

public static class ChallengeStart
{
    /// <summary>
    /// Spawns at the start point chosen for the current level.
    /// </summary>
    public static GameObject SpawnRobot()
    {
        return SpawnRobot(LevelInfo.currentStartingPoint);
    }
    
    /// <summary>
    /// A missing or unfound start point is logged as an error and the robot spawns at the world
    /// origin instead.
    /// </summary>
    public static GameObject SpawnRobot(LevelInfo.StartingPoint startPoint)
    {
        // If no startPoint is defined, assume start at level origin
        if (startPoint == null) {
            Debug.LogError("Start point has not been chosen");
        } else {
            // Find the object with that name whose parent represents the starting point
            var transform = FindStartingPointTransform(startPoint);
    
            if (transform == null) {
                Debug.LogError("Could not find start point "+startPoint.name);
            } else {
                Debug.Log ("ChallengeStart SelectRobot startingPoint = " + startPoint.name);

                return SpawnRobot(transform);
            }
        }
        
        return SpawnRobot(Vector3.zero, Quaternion.identity);
    }
    
    public static GameObject SpawnRobot(Transform startPoint)
    {
        // Only position and rotation are used; the robot is not parented to the start point.
        return SpawnRobot(startPoint.position, startPoint.rotation);
    }
    public static GameObject SpawnRobot(Vector3 position, Quaternion rotation)
    {
    	Debug.Log ("Spawning "+RobotInfo.current.name);
        // The cast yields null if the loaded model is not a GameObject.
        var robot = Object.Instantiate(RobotInfo.current.model.Load(), position, rotation) as GameObject;
        
        return robot;
    }

    /// <summary>
    /// Looks the point up by object name; with a StartPoint component, that component adjusts the
    /// spot to the robot model's transform, otherwise the object's own transform is used.
    /// </summary>
    public static Transform FindStartingPointTransform(LevelInfo.StartingPoint sp) {
        if (sp == null) return null;

        var gameObject = GameObject.Find(sp.name);
        if (gameObject == null) return null;

        var startPoint = gameObject.GetComponent<StartPoint>();
        if (startPoint == null) return gameObject.transform;

        return startPoint.GetRobotTransform(RobotInfo.current.model.Load().transform);
    }
}
