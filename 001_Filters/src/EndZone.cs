/*
 * Ends the challenge when a robot enters. If every Checkpoint has passed set, it reports
 * completion once and ignores later entries. Otherwise it shows the not-finished popup on every
 * entry.
 */
using UnityEngine;
using System.Linq;

public class EndZone : RobotCollisionBehaviour {
	
	public string achievement;

    private bool triggered;
	
	void Start() {
		triggered = false;
	}
	
	void OnCollisionEnter(Collision c) {
		OnTriggerEnter(c.collider);
	}
    
    void OnTriggerEnter(Collider c)
    {
        // Check if all checkpoints are passed
        if (triggered) return;

        if (CollisionEnterIsBeginRobot(c))
        {
            // With no Checkpoint objects in the scene, All is true, so the first robot entry
            // completes the challenge.
            if (FindObjectsOfType(typeof(Checkpoint)).Cast<Checkpoint>().All(x=>x.passed))
            {
                triggered = true;
                
                var cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
				cm.CompletedChallenge(achievement);
			}
			else
			{
				var cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
				cm.ShowNotFinishedPopup();
			}
		}
	}
    
    void OnCollisionExit(Collision c) {
		OnTriggerExit(c.collider);
	}
	void OnTriggerExit(Collider c) {
        CollisionExitIsRobot(c);
	}
}
