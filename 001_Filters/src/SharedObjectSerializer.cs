/*
 * On Awake, attaches a TransformSerializer component to this same GameObject.
 */
using UnityEngine;

public class SharedObjectSerializer : GameObjectSerializer
{
	void Awake()
	{
		gameObject.AddComponent<TransformSerializer>();
	}
}
