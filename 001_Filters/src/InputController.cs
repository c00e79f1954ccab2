/*
 * Lets level-defined driver controls run robot motors directly. Each time the ChallengeManager
 * loads a robot, the driver-control entries are resolved into axis arrays and matching RobotMotor
 * components. FixedUpdate then drives each mapping's motors from its strongest axis and sets InUse
 * whenever an axis is active.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class InputController : MonoBehaviour {
    public bool InUse { get; private set; }
    private class Mapping
    {
        public Axis[] axes;
        public RobotMotor[] motors;
    }

    private List<Mapping> mapping = new List<Mapping>();
    public bool allowInputControllerAlways = false;
    public float powerScale = 1f;

    private void Awake()
    {
        var cm = (ChallengeManager)FindObjectOfType(typeof(ChallengeManager));
        if (cm != null)
        {
            cm.RobotLoaded += OnRobotLoaded;
            // Handles a robot that was loaded before this subscription was made.
            if (cm.currentRobot)
                OnRobotLoaded(cm.currentRobot.transform);
        }
    }

    private void OnRobotLoaded(Transform robot)
    {
        mapping.Clear();
        if (RobotInfo.current.levelsettings.driverControls == null)
            return;
        foreach (var m in RobotInfo.current.levelsettings.driverControls)
        {
            if (m.motors == null || m.axes == null) continue;
            var mi = new Mapping();
			mi.axes = m.axes;
			var motorObjects = m.motors.SelectMany(mr => {
				var found = robot.FindAllInChildren(mr.name);
				if(!found.Any())
	                Debug.LogWarning("Input Controller could not find motor object for " + mr.name);
				return found;
			});
			mi.motors = motorObjects.Select(mo => {
				if(!mo)
					return null;
				var motor = mo.GetComponent<RobotMotor>();
				if(!motor)
	                Debug.LogWarning("Input Controller could not find motor component for " + mo.name);
				return motor;
			}).Where(motor => motor).ToArray();
            mapping.Add(mi);
        }
    }

    void OnDisable()
    {
        InUse = false;
    }

    void FixedUpdate()
    {
        // Manual control is off while the emulated program runs, unless allowInputControllerAlways
        // is set.
        if (RobotCControl.state == TEmulatorState.Running && !allowInputControllerAlways)
        {
            if (InUse) OnDisable();
            return;
        }
        InUse = false;
        foreach (var mi in mapping)
        {
            var val = (from a in mi.axes select a.Get()).MaxBy(a => Mathf.Abs(a));
            val *= powerScale;
            // Any value above the 0.01 dead zone sets InUse, but the rounding below sends 0 for
            // magnitudes under 0.5; 63.6 rounds to 64 and becomes about 0.504.
            if (Mathf.Abs(val) > 0.01)
            {
                InUse = true;
                foreach(var m in mi.motors)
                    m.RunMotor(Mathf.RoundToInt(val) / 127f);
            }
        }
    }
}
