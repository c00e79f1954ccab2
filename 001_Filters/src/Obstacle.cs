/*
 * Fails the challenge when IsFirstRobotCollision accepts a contact from a non-trigger collider;
 * trigger colliders never fail it.
 */
using UnityEngine;

public class Obstacle : RobotCollisionBehaviour
{
    void OnCollisionEnter(Collision c) {
        OnTriggerEnter(c.collider);
    }
    
    void OnTriggerEnter(Collider c)
    {
		if (!c.isTrigger && IsFirstRobotCollision(c)){	
			var cm = FindObjectOfType(typeof(ChallengeManager)) as ChallengeManager;
			cm.FailedChallenge("You hit an Obstacle!");
		}
	}

}
