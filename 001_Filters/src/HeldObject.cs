using UnityEngine;

/// <summary>
/// Lets a held object point back to whatever holds it.
/// </summary>
public class HeldObject : MonoBehaviour {
    // We have a property so we can refer back to the holding object (e.g. the parent)
    // Useful for raycast checks not hitting the holder
    public Transform owner;
}
