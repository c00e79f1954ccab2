using UnityEngine;

/// <summary>
/// The in-game main GUI; BadgeNotifier switches it off while the mastery movie plays.
/// </summary>
public class SmallMainGUI : MonoBehaviour
{
}
