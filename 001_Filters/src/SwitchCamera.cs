using UnityEngine;

/// <summary>
/// The in-game camera switcher; BadgeNotifier switches it off while the mastery movie plays.
/// </summary>
public class SwitchCamera : MonoBehaviour
{
}
