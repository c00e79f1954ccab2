/*
 * A contract for something that can take hold of a Rigidbody, reporting whether it did, and list
 * the bodies it holds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public interface IHoldObject
{
	bool Hold(Rigidbody held);
	IEnumerable<Rigidbody> Held { get; }
}
