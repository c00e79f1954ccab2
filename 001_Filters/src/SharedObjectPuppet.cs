/*
 * On Awake, attaches a TransformPuppet component to this same GameObject.
 */
using UnityEngine;

public class SharedObjectPuppet : GameObjectPuppet
{
	void Awake()
	{
		gameObject.AddComponent<TransformPuppet>();
	}
}
