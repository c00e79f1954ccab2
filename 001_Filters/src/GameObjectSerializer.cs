using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Gathers ComponentSerializer data from this object and its descendants, keyed by each component's
/// data name.
/// </summary>
public class GameObjectSerializer : MonoBehaviour {
    // Returns whether this GameObject and any of its components
    // has changed since last call, so we can skip saving if
    // no data has changed.
    public bool HasData() {
        return UnityExtensions.FindComponentsInDescendents<ComponentSerializer>(this)
               .Any(s=>s.HasData());
    }
    
    // Data name of GameObjectSerializer, useful for constrained unpacking
    public string GetDataName() {
        return name + ":GameObject";
    }
    
    // Returns a Hashtable with only the data in this game object
    // that has changed.
    public Hashtable GetData() {
        var data = new Hashtable();
        
        foreach (ComponentSerializer cs in UnityExtensions.FindComponentsInDescendents<ComponentSerializer>(this))
        {
            // Hashtable.Add throws on duplicate names, so two descendants with the same name and
            // component type cannot both be serialized.
            if (cs.HasData()) data.Add(cs.GetDataName(), cs.GetData());
        }
        
        return data;
    }
    
    // Returns a Hashtable with all data in this game object,
    // even data that's unchanged.
    public Hashtable GetFullState() {
        var data = new Hashtable();
        
        foreach (ComponentSerializer cs in UnityExtensions.FindComponentsInDescendents<ComponentSerializer>(this))
        {
            data.Add(cs.GetDataName(), cs.GetData());
        }
        
        return data;
    }
}
