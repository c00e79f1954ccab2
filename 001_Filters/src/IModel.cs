using UnityEngine;

/// <summary>
/// Something that can be built into a game object, such as a placed level object or a robot.
/// </summary>
public abstract class IModel
{
    public abstract GameObject Load();
}
