/*
 * Reports to the ChallengeManager when IsFirstRobotCollision accepts a contact, and sets passed.
 * EndZone requires passed on every Checkpoint before completion.
 */
using UnityEngine;

public class Checkpoint : RobotCollisionBehaviour {

	public string achievement;
	public bool passed;	

	void Start() {
		passed = false;
	}
	
	void OnCollisionEnter(Collision c) {
		OnTriggerEnter(c.collider);
	}
    
    void OnTriggerEnter(Collider c)
    {
        // If the robot hits it, we checkpoint the challenge
        if (IsFirstRobotCollision(c)) {
			var cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
			cm.Checkpoint(achievement);
			
			passed = true;
		}
	}
}
