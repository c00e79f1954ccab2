/*
 * Applies one Hashtable to this object by giving each descendant ComponentPuppet the entry stored
 * under its data name. Names with no entry are skipped.
 */
using UnityEngine;

public class GameObjectPuppet : MonoBehaviour {
    public string GetDataName() {
        return name + ":GameObject";
    }
    
    public void PutData(System.Collections.Hashtable data) {
        foreach (ComponentPuppet puppet in UnityExtensions.FindComponentsInDescendents<ComponentPuppet>(this))
        {
            var entry = data[puppet.GetDataName()];
            if (entry != null) puppet.PutData(entry);
        }
    }
}
