using UnityEngine;

/// <summary>
/// This class provides a handy way to get three method extensions for Renderer visible.
///  
/// 1. go.IsVisibleFrom(Camera camera) : Pass gameobject instance.
/// 2. renderer.IsVisibleFrom(Camera camera) 
/// 3. collider.IsVisibleFrom(Camera camera)
/// 
/// Though you can directly call RendererExtensions.IsVisibleFrom(Vector3 point , Camera camera)
/// </summary>
public static class RendererExtensions
{
    /// <summary>
    /// Checks the renderer bounds first, then the collider bounds, and as a last resort the bare
    /// position.
    /// </summary>
    public static bool IsVisibleFrom(this GameObject go, Camera camera)
    {
        if (go.renderer) return IsVisibleFrom(go.renderer, camera);
        if (go.collider) return IsVisibleFrom(go.collider, camera);
        return IsVisibleFrom(go.transform.position, camera);
    }
	
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera) 
	{
	    // Tests bounds against the camera frustum only, so objects hidden behind others still
	    // count as visible.
	    Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
	    return GeometryUtility.TestPlanesAABB(planes, renderer.bounds); 
	}
	
	public static bool IsVisibleFrom(this Collider collider, Camera camera) 
	{
	    Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
	    return GeometryUtility.TestPlanesAABB(planes, collider.bounds);
	}
	
	public static bool IsVisibleFrom(Vector3 point, Camera camera)
	{
		Plane[] frustumPlanes = GeometryUtility.CalculateFrustumPlanes(camera);
        // A zero-size box makes this a point-in-frustum test.
        return GeometryUtility.TestPlanesAABB(frustumPlanes, new Bounds(point, Vector3.zero));
	}
}
