/*
 * Simulates an infrared seeker. Each RunSensor call finds every object tagged IR Emitter within
 * 2.6 units and inside a 240° forward field, checks line of sight with a linecast and spreads each
 * visible beacon's strength over nine angular sectors. The results go to the BinderData.IRSeeker
 * handler as a direction index and five strengths. The stored beacon and occlusion segments feed
 * DrawViz and the editor gizmos.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IRSeeker : RobotSensor
{
    private const float maxDistance = 2.6f;
    private const float fieldOfView = 240f;
    private const float bleedAngle = 60f;
    private const int numDirections = 9;
	
	BinderData.IRSeeker handler;
    /// <summary>
    /// Point pairs from the sensor to each beacon seen on the last run.
    /// </summary>
    private List<IEnumerable<Vector3>> seenBeacons = new List<IEnumerable<Vector3>>();
    /// <summary>
    /// Point pairs from a blocking hit to its beacon, cut down after the scan to at most one.
    /// </summary>
    private List<IEnumerable<Vector3>> occlusions = new List<IEnumerable<Vector3>>();

    protected override BinderData.Sensor Handler
    {
        get
        {
            return handler;
        }
    }

	protected override void Init(int channelIndex) {
		handler = new BinderData.IRSeeker(channelIndex);
		base.Init(channelIndex);
	}

    protected override void RunSensor()
    {
        var dir = new float[numDirections];
        seenBeacons.Clear();
        occlusions.Clear();
        var irEmitters = GameObject.FindGameObjectsWithTag("IR Emitter");
        foreach (var irEmitter in irEmitters)
        {
            var distance = Vector3.Distance(irEmitter.transform.position, transform.position);
            if (distance > maxDistance) continue;
            var direction = VectorHelper.Angle(transform.forward, irEmitter.transform.position - transform.position, Vector3.up);
            if (Mathf.Abs(direction) > fieldOfView / 2) continue;
            RaycastHit rch;
            // A beacon counts as visible when nothing lies between it and the sensor, or when the
            // first hit belongs to the sensor's own hierarchy.
            if(!Physics.Linecast(irEmitter.transform.position, transform.position, out rch) || rch.collider.transform.IsChildOf(transform))
            {
                seenBeacons.Add(new[] { transform.position, irEmitter.transform.position });
                // Strength falls with the square of distance: at 1.3 units, (1.3/2.6)² = 0.25
                // gives 0.75.
                var s = Mathf.Lerp(1, 0, Math2.Square(distance / maxDistance));
                for(var i=0;i<numDirections;i++)
                {
                    // Sector centres run from about -106.7° (i=0) through 0° (i=4) to +106.7°
                    // (i=8), 26.7° apart, and a beacon's share fades linearly to zero 60° from a
                    // centre.
                    var a = fieldOfView * ((i + 0.5f) / numDirections - 0.5f);
                    // Each sector keeps the strongest value from any visible beacon.
                    dir[i] = Mathf.Max(dir[i], Mathf.Lerp(s, 0, Mathf.Abs(a-direction)/bleedAngle));
                }
            }
            else
            {
                occlusions.Add(new[] { rch.point, irEmitter.transform.position });
            }
        }
        // Occlusion lines are kept only when no beacon is seen, and then only the one whose beacon
        // is nearest.
        if (seenBeacons.Any())
            occlusions.Clear();
        else if (occlusions.Any())
        {
            var o = occlusions.MinBy(hit => Vector3.Distance(hit.ElementAt(1), transform.position));
            occlusions.Clear();
            occlusions.Add(o);
        }
		// Zero means no beacon was seen; otherwise the value is the best sector index plus one.
		handler.Direction.Value = seenBeacons.Any() ? dir.MaxIndex() + 1 : 0;
		// Only the even sectors feed the five strengths, each clamped to 0..1 and truncated to
		// 0..255, so 0.75 gives 191.
		handler.Strength1.Value = (int)(Mathf.Clamp01(dir[0]) * 255);
		handler.Strength2.Value = (int)(Mathf.Clamp01(dir[2]) * 255);
		handler.Strength3.Value = (int)(Mathf.Clamp01(dir[4]) * 255);
		handler.Strength4.Value = (int)(Mathf.Clamp01(dir[6]) * 255);
		handler.Strength5.Value = (int)(Mathf.Clamp01(dir[8]) * 255);
    }

    public void DrawViz(SensorViz graphics)
    {
        graphics.DrawLines(seenBeacons, new Color(1, 0, 0.3f, 1), 0.005f);
        graphics.DrawLines(occlusions, new Color(1, 0, 0.3f, 0.4f), 0.005f);
    }

    void OnDrawGizmosSelected()
    {
        foreach (var beacon in seenBeacons)
        {
            Gizmos.color = Color.Lerp(Color.magenta, Color.blue, Vector3.Distance(beacon.ElementAt(0), beacon.ElementAt(1)) / maxDistance);
            Gizmos.DrawRay(beacon.ElementAt(0), beacon.ElementAt(1));
        }
        foreach (var hit in occlusions)
        {
            Gizmos.color = Color.grey;
            Gizmos.DrawLine(transform.position, hit.ElementAt(0));
            Gizmos.color = Color.black;
            Gizmos.DrawLine(hit.ElementAt(0), hit.ElementAt(1));
        }
    }
}
