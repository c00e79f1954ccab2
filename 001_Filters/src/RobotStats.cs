/*
 * Gathers figures for a robot model: mass and the configured centre of mass from the prefab, and
 * bounds from a temporary instance placed at the origin without rotation. It also builds a list of
 * wheels with their radii. The instance is destroyed before the constructor returns.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RobotStats {
    public struct Wheel {
        public readonly string name;
        public readonly float radius;
        public Wheel(string name, float radius) {
            this.name = name;
            this.radius = radius;
        }
    }

    public readonly RobotInfo info;
    public readonly float mass;
    public readonly Vector3 centerofmass;
    public readonly Bounds bounds;
    public readonly List<Wheel> wheels;
    public RobotStats(RobotInfo info) {
        this.info = info;
        var model = info.model.Load();
        var instance = Object.Instantiate(model) as GameObject;
        mass = model.rigidbody.mass;
        centerofmass = model.GetComponent<RobotPhysicsTweaks>().centerOfMass;
        instance.transform.position = Vector3.zero;
        instance.transform.rotation = Quaternion.identity;
        bounds = instance.CalculateBounds();
        Debug.Log(bounds);
        // Wheels are descendants named "wheel" or ending in " wheel", in any case. The radius
        // comes from a sphere collider, else a capsule collider, else the largest half-extent of
        // any collider's bounds.
        wheels = model.FindComponentsInDescendents<Transform>(g => g.name.ToLower().EndsWith(" wheel") || g.name.ToLower().Equals("wheel")).Select(w => {
            float radius = 0f;
            var sphereCollider = w.FindComponentInDescendents<SphereCollider>();
            var capsuleCollider = w.FindComponentInDescendents<CapsuleCollider>();
            Collider collider;
            if(sphereCollider != null) {
                radius = sphereCollider.radius;
                collider = sphereCollider;
            } else if(capsuleCollider != null) {
                radius = capsuleCollider.radius;
                collider = capsuleCollider;
            } else {
                collider = w.FindComponentInDescendents<Collider>();
                if(collider != null) {
                    var ex = collider.bounds.extents;
                    radius = Mathf.Max(ex.x, ex.y, ex.z);
                    Debug.LogWarning("Using AABB to calculate radius for " + w.name + "(" + collider.name + ")");
                }
            }
            // A zero radius, which also covers a missing collider, drops the wheel from the list.
            if(Mathf.Approximately(radius, 0)) {
                Debug.LogWarning("Wheel " + w.name + " does not have appropriate collider attached");
                return (Wheel?) null;
            }
            // The radius is scaled by the collider's world Y scale, so .05 under a scale of 2
            // gives .1.
            return new Wheel(w.name, radius * collider.transform.lossyScale.y);
        }).Where(w => w.HasValue).Cast<Wheel>().ToList();
        Object.Destroy(instance);
    }
}
