using UnityEngine;

/// <summary>
/// Holds an integer ID on an object.
/// </summary>
public class SharedObjectProperties : MonoBehaviour {
	
	public int ID;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
