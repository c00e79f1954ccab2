using UnityEngine;
using System.Linq;

/// <summary>
/// Master control for all aspects of the robot, including collaborators and subcomponents.
/// All robot colliders should be attached beneath the RobotControl object.
/// The rigidbody.isKinematic controls robot dynamics.
/// </summary>
public class RobotControl : MonoBehaviour {
	/// <summary>
    /// Arbitrate messages to send them to the right platform. It would be
    /// better if they were completely separate parts of the application,
    /// but too difficult given our timelines.
	/// </summary>
	private TPlatformType activePlatform;
	
	/// <summary>
	/// Cached collider array, as these things can be expensive.
	/// </summary>
	private Collider[] colliders;
	
	/// <summary>
	/// Cached rigidbodies underneath us, also expensive.
	/// </summary>
	private Rigidbody[] subbodies;

    void Awake() {
		// Remembered so Update can detect a platform change after the robot was built.
		activePlatform = PlatformInfo.current.id;
		// Trigger colliders are left out so bounds and intersection tests use solid parts only.
		colliders = this.FindComponentsInDescendents<Collider>().Where(c => ! c.isTrigger).ToArray();
		// Only bodies that carry a Joint are collected; the root's own rigidbody is handled
		// separately in the physics and gravity toggles.
		subbodies = this.FindComponentsInDescendents<Joint>().Select(j => j.rigidbody).ToArray();
    }

    void Start()
    {
        IsActive = true;
    }

    /// <summary>
    /// Calculate the bounds of the whole body.
    /// </summary>
    public Bounds CalculateBounds()
    {
        // Refills the cache if Awake has not run or found nothing.
        if (colliders == null || colliders.Length == 0)
        {
			colliders = this.FindComponentsInDescendents<Collider>().Where(c => ! c.isTrigger).ToArray();
		}
		
        // The result depends on the Encapsulate extension over every collider's world bounds.
        return colliders.Select(r => r.bounds).Encapsulate();
    }

    public bool IsIntersecting(Bounds b) {
        if (colliders == null || colliders.Length == 0) {
			colliders = this.FindComponentsInDescendents<Collider>().Where(c => ! c.isTrigger).ToArray();
		}
		
        return colliders.Any(c => c.bounds.Intersects(b));
    }

    /// <summary>
    /// Turn on physics for this robot.
    /// </summary>
    public void turnOnPhysics() {
        if (subbodies == null || subbodies.Length == 0) {
			subbodies = this.FindComponentsInDescendents<Joint>().Select(j => j.rigidbody).ToArray();
		}
		
        foreach (Rigidbody r in subbodies) {
            r.isKinematic = false;
        }
		
        rigidbody.isKinematic = false;
    }

    /// <summary>
    /// Turn off physics for this robot.
    /// </summary>
    public void turnOffPhysics() {
        if (subbodies == null || subbodies.Length == 0) {
			subbodies = this.FindComponentsInDescendents<Joint>().Select(j => j.rigidbody).ToArray();
		}
		
        foreach (Rigidbody r in subbodies) {
            r.isKinematic = true;
        }
		
        rigidbody.isKinematic = true;
    }

    /// <summary>
    /// Turn on gravity for this robot.
    /// </summary>
    public void turnOnGravity() {
        if (subbodies == null || subbodies.Length == 0) {
			subbodies = this.FindComponentsInDescendents<Joint>().Select(j => j.rigidbody).ToArray();
		}
		
        foreach (Rigidbody r in subbodies) {
            r.useGravity = true;
        }
		
        rigidbody.useGravity = true;
    }

    /// <summary>
    /// Turn off gravity for this robot.
    /// </summary>
    public void turnOffGravity() {
        if (subbodies == null || subbodies.Length == 0) {
			subbodies = this.FindComponentsInDescendents<Joint>().Select(j => j.rigidbody).ToArray();
		}
		
        foreach (Rigidbody r in subbodies)	{
            r.useGravity = false;
        }
		
        rigidbody.useGravity = false;
    }
    
    /// <summary>
    /// Exits to the main menu if the currently active platform changes.
    /// </summary>
     void Update()
     {
        if (activePlatform != PlatformInfo.current.id)
        {
            Debug.LogWarning("Platform changed");
			ChallengeManager challengeManager = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
            if (challengeManager != null)
            	challengeManager.ExitToMenu();
        }
     }

    /// <summary>
    /// Activate this robot for simulation/execution.
    /// </summary>
    public void Activate()
    {
        // Reaches every component beneath this object, including this one's EnableRobot, which
        // sets IsActive.
        BroadcastMessage("EnableRobot", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Disable this robot for simulation/execution.
    /// </summary>
    public void Deactivate()
    {
        BroadcastMessage("DisableRobot", SendMessageOptions.DontRequireReceiver);
    }

    public bool IsActive { get; private set; }

    private void EnableRobot()
    {
        IsActive = true;
    }

    private void DisableRobot()
    {
        IsActive = false;
    }
}
