using UnityEngine;

/// <summary>
/// Something that has a machine-controlled position.
/// </summary>
public abstract class PositionedDevice : RobotDevice
{
    /// <summary>
    /// Setting this moves the device directly, as when puppeting or restoring a state.
    /// </summary>
    public abstract float Position { get; set; }

	protected PositionedDevice() { }
}
