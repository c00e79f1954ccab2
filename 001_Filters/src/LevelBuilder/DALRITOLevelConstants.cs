/*
 * Level builder enums: the collider shapes an object can use, and the tag kinds such as
 * StartPoint, Checkpoint and Goal.
 */
using System;

namespace LevelBuilder
{
	[Serializable]
	public enum ColliderShape
	{
		Box,
		Sphere,
		Capsule,
		Mesh
	}
	
    public enum Tags
    {
        Grabbable, StartPoint, Checkpoint, Goal, Obstacle
    }
}
