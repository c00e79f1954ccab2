/*
 * Casts a horizontal fan of numRays rays spread over beamWidth degrees, out to maxDistance, and
 * yields one hit per ray. A ray that misses reports exactly maxDistance. DrawViz and the editor
 * gizmos both consume the same readings.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ProximitySensor : RobotSensor
{
    public float maxDistance = 1f;
    public float beamWidth = 50;
    public int numRays = 40;

    private Vector3[] rays;

    protected override void Init(int channelIndex)
    {
        base.Init(channelIndex);
        InitRays();
    }

    private void InitRays()
    {
        rays = new Vector3[numRays];
        for (int i = 0; i < numRays; i++)
        {
            // With 40 rays and a 50-degree beam, the rays are 50/39 ≈ 1.28 degrees apart, running
            // from -25 to +25 degrees.
            float angle = i * (beamWidth / (numRays - 1)) - (beamWidth / 2);
            Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.up);
            rays[i] = rotation * Vector3.forward;
        }
    }

    /// <summary>
    /// The sequence is lazy, so each raycast runs only as the caller iterates. The rays must
    /// already be built by Init or by the gizmo path.
    /// </summary>
    protected IEnumerable<RaycastHit> GetReading()
    {
        foreach (Vector3 v in rays)
        {
            Ray r = new Ray(transform.position, transform.TransformDirection(v));
            RaycastHit hit;
            if (!Physics.Raycast(r, out hit, maxDistance))
            {
                // We didn't hit, so fake a hit 
                hit.distance = maxDistance;
                hit.point = r.origin + r.direction * maxDistance;
            }
            yield return hit;
        }
    }

	public void DrawViz(SensorViz graphics)
	{
		List<IEnumerable<Vector3>> farLines = new List<IEnumerable<Vector3>>(numRays), nearLines = new List<IEnumerable<Vector3>>(numRays);
		foreach (RaycastHit hit in GetReading())
		{
			if (hit.distance < maxDistance)
			{
				nearLines.Add(new [] { transform.position, hit.point });
			}
			else
			{
				farLines.Add(new[] { transform.position, hit.point });
			}
		}

		graphics.DrawLines(nearLines, Color.blue, 0.005f);
		graphics.DrawLines(farLines, new Color(0, 0, 1, 0.25f), 0.005f);
	}

    private void OnDrawGizmosSelected()
    {
        if (rays == null) InitRays();
    	foreach (RaycastHit hit in GetReading())
    	{
			if (hit.distance < maxDistance)
			{
				// Closer hits shade from yellow toward red.
				Gizmos.color = Color.Lerp(Color.yellow, Color.red, 1 - hit.distance / maxDistance);
			}
			else
			{
				Gizmos.color = Color.white;
			}
			Gizmos.DrawLine(transform.position, hit.point);
        }
    }
}
