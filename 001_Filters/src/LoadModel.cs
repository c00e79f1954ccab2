using System.Linq;
using UnityEngine;
using LB = LevelBuilder;

/// <summary>
/// Builds scene objects from level builder objects: mesh, colour, colliders, physics, transform
/// and the behaviour that goes with each tag.
/// </summary>
public static class LoadModel
{
    public static GameObject CreateObject(LB.DALRITOObject info)
    {
        var obj = new GameObject(info.name);
        obj.layer = RVWLBGlobalVars._DALRITOObjectLayerIndex;

        LB.Model model = info.Model;
        var mesh = new Mesh();
        mesh.vertices = model.verts.Select(v => (Vector3)v).ToArray();
        // Faces are triangles (Model.ReadXml reads them in threes).
        mesh.triangles = model.faces.SelectMany(f => f).ToArray();
        if (model.vert_norms != null)
            mesh.normals = model.vert_norms.Select(v => (Vector3)v).ToArray();
        else
            mesh.RecalculateNormals();
        if (model.vert_colors != null)
            mesh.colors = model.vert_colors.Select(c => new Color(c.R, c.G, c.B, c.A)).ToArray();
        if (model.vert_tex != null)
            mesh.uv = model.vert_tex.Select(t => (Vector2)t).ToArray();
        obj.AddComponent<MeshFilter>().sharedMesh = mesh;

        Material material = obj.AddComponent<MeshRenderer>().material;
        if (model.color != null)
            material.color = new Color(model.color.R, model.color.G, model.color.B, model.color.A);
        if (model.texture != null)
            material.mainTexture = model.texture.GetImage();

        // Each collider is a unit shape (a 1 x 1 x 1 box, or a sphere or capsule 1 across) on a
        // child object that carries the collider's position, rotation and scale.
        foreach (LB.Collider c in info.Colliders)
        {
            var child = new GameObject("Collider");
            child.layer = obj.layer;
            child.transform.parent = obj.transform;
            child.transform.localPosition = c.position;
            child.transform.localRotation = Quaternion.Euler(c.rotation);
            child.transform.localScale = c.scale;
            switch (c.shape)
            {
                case LB.ColliderShape.Box:
                    child.AddComponent<BoxCollider>().size = Vector3.one;
                    break;
                case LB.ColliderShape.Sphere:
                    child.AddComponent<SphereCollider>().radius = 0.5f;
                    break;
                case LB.ColliderShape.Capsule:
                    var capsule = child.AddComponent<CapsuleCollider>();
                    capsule.radius = 0.5f;
                    capsule.height = 1f;
                    break;
                case LB.ColliderShape.Mesh:
                    child.AddComponent<MeshCollider>().sharedMesh = mesh;
                    break;
            }
        }

        // Fixed objects never move: a tagged one gets a kinematic rigidbody, so that its children's
        // collider messages reach its Checkpoint, EndZone or Obstacle.
        if (info.Physics.Moveable)
            obj.AddComponent<Rigidbody>().mass = info.Physics.Mass;
        else if (info.Tags.Count > 0)
            obj.AddComponent<Rigidbody>().isKinematic = true;

        foreach (LB.Tags tag in info.Tags)
        {
            switch (tag)
            {
                case LB.Tags.Grabbable:
                    obj.tag = "Grabbable";
                    break;
                case LB.Tags.StartPoint:
                    obj.AddComponent<StartPoint>();
                    break;
                case LB.Tags.Checkpoint:
                    obj.AddComponent<Checkpoint>();
                    break;
                case LB.Tags.Goal:
                    obj.AddComponent<EndZone>();
                    break;
                case LB.Tags.Obstacle:
                    obj.AddComponent<Obstacle>();
                    break;
            }
        }

        obj.transform.localPosition = info.position;
        obj.transform.localRotation = Quaternion.Euler(info.rotation);
        obj.transform.localScale = info.scale;
        return obj;
    }

    /// <summary>
    /// Adds a box collider around the object's mesh.
    /// </summary>
    public static BoxCollider FitBoxCollider(GameObject obj)
    {
        var box = obj.AddComponent<BoxCollider>();
        var filter = obj.GetComponent<MeshFilter>();
        if (filter != null && filter.sharedMesh != null)
        {
            box.center = filter.sharedMesh.bounds.center;
            box.size = filter.sharedMesh.bounds.size;
        }
        return box;
    }
}
