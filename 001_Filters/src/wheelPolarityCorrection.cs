/*
 * When its own enabled field is set on vexIQ, it sets the scale of the first axis of every driver
 * control whose first axis reads MixRight to -1. It also sets the hinge joint axis from the three
 * fields.
 */
using UnityEngine;

public class wheelPolarityCorrection : MonoBehaviour {

    public bool enabled;

    public int xValue;
    public int yValue;
    public int zValue;

    private void Awake() {
        if(enabled && BinderData.PlatformType == TPlatformType.vexIQ) {
            foreach(var ctrl in RobotInfo.current.levelsettings.driverControls) {
                if(ctrl.axes[0].ToString() == "MixRight") {
                    ctrl.axes[0].scale = -1;
                }
            }
            hingeJoint.axis = new Vector3(xValue, yValue, zValue);
        }
    }

    // Update is called once per frame
    void Update () {
    
    }
}
