/*
 * Drives a binder touch sensor. Touch is 1 whenever a ray hit lies closer than maxDistance, and
 * the bump count kept in the handler goes up once per contact.
 */
using UnityEngine;
using System.Linq;

public class RobotTouchSensor : ProximitySensor {
    private BinderData.TouchSensor handler;
    private int bumpCount;
    private bool touchReset;
    private bool once;

    protected override BinderData.Sensor Handler {
        get { return handler; }
    }

    protected override void Init(int channelIndex) {
        handler = new BinderData.TouchSensor(channelIndex);
        handler.BumpedValue.Value = 0;
        bumpCount = 0;
        base.Init(channelIndex);
    }

    // Set default values when Reset is called from the menu or when the script is first added to an object.
    private void Reset() {
        maxDistance = 0.015f;
        beamWidth = 90f;
        numRays = 10;
        bumpCount = 0;
    }

    protected override void RunSensor() {
        bumpCount = handler.BumpedValue.Value;

        // touchReset holds the previous step's contact, so a press is counted one step after it
        // begins. once stays set until contact ends, so a long press counts only once.
        if(!once && touchReset) {
            bumpCount++;
            once = true;
        }

        if(once && !touchReset) {
            once = false;
        }

        touchReset = GetReading().Any(p => p.distance < maxDistance);

        handler.TouchValue.Value = (GetReading().Any(p => p.distance < maxDistance)) ? 1 : 0;
        handler.BumpedValue.Value = bumpCount;
    }
}
