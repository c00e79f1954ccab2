/*
 * Shows a non-simulated copy of the current robot in a preview camera, with a list of its wired
 * ports and arrows on its joints. Whenever the robot name or platform changes, Update rebuilds
 * everything: it centres a new instance, collects motor and then sensor labels, places direction
 * arrows and fixes the orbit distance from the model's bounds. It then auto-rotates the camera
 * after the mouse has been idle for hoverDelay seconds. OnGUI lists the ports in rect and centres
 * a highlight on the device whose label is hovered.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class RobotPreview : MonoBehaviour
{
    public MouseOrbitImproved previewCamera;
    public float distanceScale = 1.25f;
    public float cameraAngle = 30f;
    public float rotationSpeed = 40f;

    public GUISkin skin;
    public GUIStyle backgroundStyle;
    public GUIStyle anatomyTextStyle;
    public Texture2D anatomyHighlight;
    public GameObject forwardArrow;
    public GameObject backwardArrow;
    public GameObject doubleArrow;
    public Texture2D rotateOverlay;
    public Rect rotateOverlayRect;
    public bool showPorts = true;
    private Vector2 scroll = Vector2.zero;
    private GameObject currentRobot;
    private string currentRobotType;
    private TPlatformType currentPlatform;
    private DeviceInfo[] infos = new DeviceInfo[0];
    private List<GameObject> arrows = new List<GameObject>();
    private class DeviceInfo
    {
        public string text;
        public Vector3 position;
        public int order;
    }
    public Rect rect;

    private float hoverTime = float.MinValue;

    public float hoverDelay = 2f;

    private void Update()
    {
        // The orbit camera is on only while the cursor is over its viewport. This is re-checked
        // only with the left button up, so a drag that leaves the viewport keeps orbiting.
        if (!Input.GetMouseButton(0))
        {
            previewCamera.enabled = previewCamera.camera.pixelRect.Contains(Input.mousePosition);
        }

        if (currentRobotType != RobotInfo.current.name || currentPlatform != PlatformInfo.current.id)
        {
            currentRobotType = RobotInfo.current.name;
            currentPlatform = PlatformInfo.current.id;

            if (currentRobot != null) Destroy(currentRobot);
            arrows.ForEach(Destroy); arrows.Clear();

            GameObject model = RobotInfo.current.model.Load();
            Bounds bounds = model.CalculateBounds();
            // Placing the copy at -bounds.center puts the model's centre at the world origin.
            currentRobot = Instantiate(model, -bounds.center, Quaternion.identity) as GameObject;
            // Control and physics are turned off so the preview copy stays put.
            currentRobot.FindComponentInDescendents<RobotControl>().Deactivate();
            currentRobot.FindComponentInDescendents<RobotControl>().turnOffPhysics();
            var motorPorts = PlatformInfo.current.ports.Where(p => p.type == RobotInfo.Device.Type.motor).ToArray();
            var motorInfos = currentRobot.FindComponentsInDescendents<RobotMotor>().Select(m =>
            {
                RobotInfo.Motor info = RobotInfo.current.motors.Lookup(m.name);
                // A motor with no entry in the robot info, or with no connection for the current
                // platform, yields null and is dropped by the Where below.
                if (info == null) return null;
                var mapping = info.connections.FirstOrDefault(s => s.platform == PlatformInfo.current.id);
                if (mapping == null) return null;
                PlatformInfo.Port port = motorPorts.Lookup(mapping.port);
                return new DeviceInfo { text = m.name + ": " + port.desc, position = m.transform.position, order = port.binderChannel };
            }).Where(di => di != null).OrderBy(di => di.order);

            var sensorPorts = PlatformInfo.current.ports.Where(p => p.type == RobotInfo.Device.Type.sensor);
            var sensorInfos = currentRobot.FindComponentsInDescendents<RobotSensor>().Select(s =>
            {
                RobotInfo.Sensor info = RobotInfo.current.sensors.Lookup(s.name);
                if (info == null) return null;
                var mapping = info.connections.FirstOrDefault(c => c.platform == PlatformInfo.current.id);
                if (mapping == null) return null;
                PlatformInfo.Port port = sensorPorts.Lookup(mapping.port);
                return new DeviceInfo { text = s.name + ": " + port.desc, position = s.transform.position, order = port.binderChannel };
            }).Where(di => di != null).OrderBy(d => d.order);

            // Motor labels always come before sensor labels, and each group is sorted by binder
            // channel on its own.
            infos = motorInfos.Concat(sensorInfos).ToArray();

            foreach (RobotJoint joint in currentRobot.FindComponentsInDescendents<RobotJoint>().Where(j => j.enabled && j.gameObject.activeInHierarchy))
            {
                if (joint.Axis != Vector3.zero)
                {
                    Vector3 axis = joint.transform.rotation * joint.Axis;
                    GameObject arrow;
                    switch (joint.JointType)
                    {
                        case RobotJoint.Type.Prismatic:
                            arrow = doubleArrow;
                            break;
                        case RobotJoint.Type.Rotational:
                        default:
                            // The sign of one of three cross-product components, picked by MaxBy
                            // on absolute value, chooses the arrow. For an upward axis the
                            // components are 0, 0 and 1, which gives the forward arrow.
                            float dot = new[] { Vector3.Cross(Vector3.forward, axis).y, Vector3.Cross(Vector3.right, axis).y, Vector3.Cross(Vector3.right, axis).z }.MaxBy(Mathf.Abs);
                            if (dot > 0)
                                arrow = forwardArrow;
                            else
                                arrow = backwardArrow;
                            break;
                    }
                    if (arrow)
                    {
                        // The prefab's forward direction is turned onto the joint's world axis.
                        GameObject instance = Instantiate(arrow, joint.transform.position, Quaternion.FromToRotation(Vector3.forward, axis)) as GameObject;
                        instance.name += " (" + joint.name + ")";
                        arrows.Add(instance);
                    }
                }
            }

            bounds.center = Vector3.zero;
            previewCamera.Target = transform;
            // Equal min and max lock the zoom. A bounds diagonal of 2 gives a distance of 2.5 with
            // the default scale.
            previewCamera.distance = bounds.size.magnitude * distanceScale;
            previewCamera.distanceMin = previewCamera.distance;
            previewCamera.distanceMax = previewCamera.distance;
            previewCamera.enabled = true;
            scroll = Vector2.zero;
        }

        // hoverTime starts at float.MinValue, so auto-rotation runs from the first frame until the
        // user clicks in the preview.
        if (previewCamera.enabled && Input.GetMouseButton(0))
        {
            hoverTime = Time.time;
        }
        else if (Time.time > hoverTime + hoverDelay)
        {
            // Yaw turns at rotationSpeed degrees per second while pitch eases toward cameraAngle.
            // LateUpdate is called directly so the new angles apply this frame.
            previewCamera.x += Time.deltaTime * rotationSpeed;
            previewCamera.y = Mathf.MoveTowardsAngle(previewCamera.y, cameraAngle, rotationSpeed * Time.deltaTime);
            previewCamera.LateUpdate();
        }
        else if (rect.Contains(GUIUtility2.ScreenToGUIPoint(Input.mousePosition)) || previewCamera.camera.pixelRect.Contains(Input.mousePosition))
        {
            hoverTime = Time.time;
        }

    }

    private void OnGUI()
    {
        if (RVWLBGlobalVars._blnDialogMessageBoxActive == true)
        {
            return;
        }

        GUI.depth = -5;
        GUI.skin = skin;

        Vector3? textPosition = null;

        GUILayout.BeginArea(rect, backgroundStyle);
        if (showPorts)
        {
            scroll = GUILayout.BeginScrollView(scroll);
            GUILayout.FlexibleSpace();
            foreach (DeviceInfo info in infos)
            {
                GUILayout.Label(info.text, anatomyTextStyle);
                // Hover is tested only when no control is hot. GetLastRect is the rect of the
                // label just laid out, so if several labels match, the last one wins.
                if (GUIUtility.hotControl == 0)
                {
                    if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
                    {
                        textPosition = info.position;
                    }
                }
            }
            GUILayout.FlexibleSpace();

            GUILayout.EndScrollView();
        }
        GUILayout.EndArea();

        if (previewCamera.enabled)
        {
            GUI.Label(rotateOverlayRect, rotateOverlay);
        }

        if (textPosition != null)
        {
            // The device's world position is converted to screen and then GUI coordinates, and the
            // highlight texture is centred on it.
            Vector3 guiPoint = GUIUtility2.ScreenToGUIPoint(previewCamera.camera.WorldToScreenPoint(textPosition.Value));
            GUI.Label(new Rect(guiPoint.x - anatomyHighlight.width / 2, guiPoint.y - anatomyHighlight.height / 2, anatomyHighlight.width, anatomyHighlight.height), anatomyHighlight, GUIStyle.none);
        }
    }

}
