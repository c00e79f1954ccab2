/*
 * On Awake, attaches a TransformSerializer component to this robot's own GameObject.
 */
using UnityEngine;

public class RobotSerializer : GameObjectSerializer
{
	void Awake()
	{
		gameObject.AddComponent<TransformSerializer>();
	}
}
