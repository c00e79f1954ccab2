using UnityEngine;

/// <summary>
/// Marks a start tile. The robot starts on top of it, centred and facing the tile's way.
/// </summary>
public class StartPoint : MonoBehaviour
{
    private Transform robotStart;

    /// <summary>
    /// Where the given robot model is to be placed so that its lowest point rests on the top of
    /// the tile: a child of the tile, moved for that model.
    /// </summary>
    public Transform GetRobotTransform(Transform robot)
    {
        if (robotStart == null)
        {
            robotStart = new GameObject("Robot Start").transform;
            robotStart.parent = transform;
        }

        Bounds tile = gameObject.CalculateBounds();
        Bounds robotBounds = robot.gameObject.CalculateBounds();
        robotStart.position = new Vector3(tile.center.x, tile.max.y + robot.position.y - robotBounds.min.y, tile.center.z);
        robotStart.rotation = transform.rotation;
        return robotStart;
    }
}
