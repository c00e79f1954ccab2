/*
 * Publishes sonar echoes to a binder distance sensor. Each step it groups ray hits by the body
 * struck and reports bodies nearest first, as scaled distances and brightness. Empty slots are
 * filled with the no-echo value.
 */
using UnityEngine;
using System.Linq;

public class RobotSonarDistanceMeasurement : ProximitySensor {
    private BinderData.DistanceSensor handler;
    private int scale = 100;
    private int noEcho = -1;

    protected override BinderData.Sensor Handler {
        get { return handler; }
    }

    protected override void Init(int channelIndex) {
        handler = new BinderData.DistanceSensor(channelIndex);
        base.Init(channelIndex);
        // scale converts metres to reported units. noEcho is -1 on pcSim and nxt; elsewhere it is
        // maxDistance in those units, so 2.6 gives 2600 on vexIQ.
        switch(PlatformInfo.current.id) {
            case TPlatformType.pcSim:
            case TPlatformType.nxt:
                scale = 100;
                noEcho = -1;
                break;
            case TPlatformType.vexIQ:
                scale = 1000;
                noEcho = Mathf.RoundToInt(maxDistance * scale);
                break;
            default:
                scale = 100;
                noEcho = Mathf.RoundToInt(maxDistance * scale);
                break;
        }
    }

    // Set default values when Reset is called from the menu or when the script is first added to an object.
    private void Reset() {
        maxDistance = 2.6f;
        beamWidth = 40f;
        numRays = 50;
    }

    protected override void RunSensor() {
        // Hits on the same Rigidbody, or on the same Transform when there is none, form one echo.
        // Its distance is the nearest hit and its brightness is the number of rays.
        var sonarInfo = 
            from p in GetReading()
                where p.collider != null
                group p by (p.rigidbody ? (Component)p.rigidbody : p.transform) into o
                select new { 
                    distance = o.Min(p => p.distance),
                    brightness = o.Count()
                }
            into o
            orderby o.distance
            select o;
        var index = 0;
        foreach(var o in sonarInfo) {
            if(index >= BinderData.DistanceSensor.MaxIndex) {
                handler.DistanceValue(index).Value = noEcho;
                break;
            }
            if(Mathf.RoundToInt(o.distance * scale) == -1) {
                handler.DistanceValue(index).Value = noEcho;
            } else {
                handler.DistanceValue(index).Value = Mathf.RoundToInt(o.distance * scale);
            }
            // Brightness is the echo's share of rays out of 255: 10 of 50 rays gives 51.
            handler.BrightnessValue(index).Value = (o.brightness * 255) / numRays;
            index++;
        }
        // Slots after the last echo, up to the smaller of MaxIndex and numRays, get noEcho and
        // zero brightness.
        for(; index < Mathf.Min(BinderData.DistanceSensor.MaxIndex, numRays); index++) {
            handler.DistanceValue(index).Value = noEcho;
            handler.BrightnessValue(index).Value = 0;
        }
    }
}
