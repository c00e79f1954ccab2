/*
 * Simulates a gripper that takes hold of a tagged rigidbody once every gripper joint reads as
 * closed. Trigger callbacks keep a counted set of candidate bodies. Each FixedUpdate checks
 * whether the gripper is closed, picks a candidate and pins it to this transform with the rotation
 * captured when it was taken. Opening any joint releases the body. The gripped flag and the held
 * object's ID are also exchanged as a Hashtable for puppet replication, and HasData reports
 * whether they changed since the last GetData.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof(Collider))]
public class HoldObject : MonoBehaviour, ComponentPuppet, ComponentSerializer, IHoldObject
{
	public Rigidbody holding;
	public bool gripped;
	public RobotJoint[] grippers;
	Quaternion holdingRotation;
	
    /// <summary>
    /// Counts the overlapping colliders of each rigidbody, so a body with several colliders stays a
    /// candidate until its last collider leaves the trigger.
    /// </summary>
    private Dictionary<Rigidbody, int> contained = new Dictionary<Rigidbody, int>();
	/// <summary>
	/// Entry i of scales and thresholds goes with grippers[i], so both arrays need at least as many
	/// entries as grippers.
	/// </summary>
	public float[] scales = new float[]{1f};
	public float[] thresholds = new float[]{0.6f};

	public string GetDataName()
	{
		return name + ":HoldObject";
	}
	
	bool puppetGripped;
	int puppetObj;
	
	public bool HasData() {
		// puppetGripped and puppetObj hold the values last sent, which GetData refreshes through
		// the assignments inside Add; a held body must carry SharedObjectProperties.
		return puppetGripped != gripped || puppetObj != (holding != null ? holding.GetComponent<SharedObjectProperties>().ID : -1);
	}
	
	public object GetData() {
		var d = new Hashtable();
		d.Add("gripped", puppetGripped = gripped);
		d.Add("objId", puppetObj = holding != null ? holding.GetComponent<SharedObjectProperties>().ID : -1);
		d.Add("objRot", new float[]{holdingRotation.x, holdingRotation.y, holdingRotation.z, holdingRotation.w});
		return d;
	}
	
	public void PutData(object data) {
		var d = (Hashtable)data;
		Release();
		if((bool)d["gripped"])
		{
			// First throws when no SharedObjectProperties has the received ID; a negative ID
			// restores the gripped-but-empty state through Hold(null).
			int objId = (int)d["objId"];
			if(objId < 0)
				Hold(null);
			else
				Hold(FindObjectsOfType(typeof(SharedObjectProperties)).Cast<SharedObjectProperties>().First(so => so.ID == objId).rigidbody);
			float[] rot = (float[])d["objRot"];
			holdingRotation = new Quaternion(rot[0], rot[1], rot[2], rot[3]);
		}
	}

    public bool IsClosed()
    {
        // The gripper counts as closed only when every scaled joint position reaches its
        // threshold; with no grippers this returns true.
        for (var i = 0; i < grippers.Length; i++)
        {
            if (grippers[i].Position * scales[i] < thresholds[i]) return false;
        }
        return true;
    }
	
	public IEnumerable<Rigidbody> Held {
		get {
			return holding != null ? new[]{holding} : new Rigidbody[0];
		}
	}
	
	protected virtual bool HoldRequirement(Rigidbody obj)
	{
		return obj.CompareTag("Grabbable");
	}
	
	protected virtual bool HoldCondition(Rigidbody obj)
	{
		return true;
	}
	
    public bool Hold(Rigidbody held)
    {
        if (held != null)
        {
			if(!HoldRequirement(held))
				return false;
			
			var heldObject = held.GetComponent<HeldObject>();
			if(heldObject != null) {
				// A HeldObject already owned by another transform can't be taken, so the caller
				// moves on to the next candidate.
				if(heldObject.owner != null)
					return false;
				heldObject.owner = transform;
			}
			holding = held;
			// Stores the body's rotation relative to the gripper, so FixedUpdate can rebuild it as
			// transform.rotation * holdingRotation and keep the same relative orientation.
			holdingRotation = Quaternion.Inverse(transform.rotation) * held.rotation;
            for (var i = 0; i < grippers.Length; i++)
            {
                Debug.Log("Set closed " + grippers[i].name);
                // Drives each joint just past closed: threshold 0.6, range 0 to 1 and scale 1 give
                // 0.6 + 0.05 = 0.65.
                grippers[i].Position = (thresholds[i] + 0.05f * (grippers[i].MaxPosition - grippers[i].MinPosition)) / scales[i];
            }
            Debug.Log("Holding " + held.name);
			gripped = true;
			return true;
		}
        else
        {
            Debug.Log("Holding 0");
			// Hold(null) marks the gripper closed with nothing in it, which stops FixedUpdate from
			// searching again until Release runs.
			gripped = true;
			return false;
        }
    }

    public void Release()
    {
        if (!gripped) return;
        Debug.Log("Release");
        if (holding != null)
        {
			var heldObject = holding.GetComponent<HeldObject>();
			if(heldObject != null) {
				heldObject.owner = null;
			}
        }
        holding = null;
        gripped = false;
    }

    void FixedUpdate()
    {
        if (IsClosed())
        {
            if (!gripped)
            {
                Debug.Log("Hold candidates: " + contained.Count);
                Rigidbody best = null;
				var candidates = from t in contained.Keys where HoldCondition(t) select t;
				if(candidates.Any()) {
					// Candidates are tried in order of absolute local x, nearest first; one that
					// Hold rejects falls through to the next.
					foreach(var held in from t in candidates orderby Mathf.Abs(transform.InverseTransformPoint(t.position).x) select t)
						if(Hold(held))
							break;
				}
				// best stays null, so this sets gripped whether or not a candidate was taken,
				// ending the search until the gripper opens; a body held above is kept.
				Hold(best);
            }
			if (holding != null) {
				// Only the position is snapped to the gripper origin, and velocities are zeroed on
				// non-kinematic bodies so physics doesn't carry the body away between steps.
				holding.position = transform.position;
				holding.rotation = transform.rotation * holdingRotation;
				if (!holding.isKinematic) {
					holding.velocity = Vector3.zero;
					holding.angularVelocity = Vector3.zero;
				}
			}
        }
        else
        {
            Release();
        }
		if(holding != null)
		for (var i = 0; i < grippers.Length; i++)
        {
            // While holding, a joint driven beyond threshold plus 6% of its range is set back to
            // the 5% position; with the range above that is 0.66 and 0.65.
            if (grippers[i].Position * scales[i] > thresholds[i] + 0.06f * (grippers[i].MaxPosition - grippers[i].MinPosition))
            {
                grippers[i].Position = (thresholds[i] + 0.05f * (grippers[i].MaxPosition - grippers[i].MinPosition)) / scales[i];
            }
        }
    }

	void Update()
	{
		// Runs the grip logic every rendered frame as well as every physics step.
		FixedUpdate();
	}

    void OnTriggerEnter(Collider c)
    {
        // Only bodies that pass HoldRequirement are counted.
        if (c.attachedRigidbody != null && HoldRequirement(c.attachedRigidbody))
        {
            if (contained.ContainsKey(c.attachedRigidbody))
                contained[c.attachedRigidbody]++;
            else
            {
                contained.Add(c.attachedRigidbody, 1);
                Debug.Log("Enter: " + c.attachedRigidbody.name);
            }
        }
    }

    void OnTriggerExit(Collider c)
    {
        // Only bodies already counted are decremented, and each is removed when its count reaches
        // zero.
        if (c.attachedRigidbody != null && contained.ContainsKey(c.attachedRigidbody))
        {
            var v = contained[c.attachedRigidbody] - 1;
            if (v <= 0)
            {
                contained.Remove(c.attachedRigidbody);
                Debug.Log("Exit: " + c.attachedRigidbody.name);
            }
            else
                contained[c.attachedRigidbody] = v;
        }
    }
}
