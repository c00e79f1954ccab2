using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Samples the listed serializers every period seconds while record is set, and writes the whole
/// recording to file when record is cleared or the component is destroyed.
/// </summary>
public class Recorder : MonoBehaviour {
    public string filename;
    public bool record;
	
	public GameObjectSerializer [] sources;
	
	/// <summary>
	/// Defaults to the physics step read when the component is created.
	/// </summary>
	public float period = Time.fixedDeltaTime;
	
	[Serializable]
	public class Recording {
		public float period;
		public List<Hashtable> entries = new List<Hashtable>();
	}
	
	private Recording recording;
	static BinaryFormatter serializer = new BinaryFormatter();

	private void AddEntry() {
		var data = new Hashtable();
		foreach (GameObjectSerializer cs in sources)
        {
			// Only changed objects are stored, so entries can be empty; playback then leaves
			// puppets as they were.
			if (cs.HasData())
				data.Add(cs.GetDataName(),cs.GetData());
		}
		
		recording.entries.Add(data);
	}
	
	public void StartRecording() {
		if(recording == null){
			record = true;
			recording = new Recording(){
				period = period
			};
			
			// The first entry holds full state so playback starts from a complete pose.
			var start = new Hashtable();
			foreach (GameObjectSerializer cs in sources)
            {
				start.Add(cs.GetDataName(),cs.GetFullState());
			}
			
			recording.entries.Add(start);
			
			InvokeRepeating("AddEntry",period,period);
		}
	}
	
	public void StopRecording() {
		if(recording != null){
			CancelInvoke("AddEntry");
	        
	        try {
	            // OpenWrite does not truncate, so a shorter recording over a longer file leaves
	            // old bytes at the end.
	            using (FileStream f = File.OpenWrite(filename))
	            {
	                serializer.Serialize(f, recording);
	            }
	        } catch (Exception e) {
	            Debug.LogException(e, this);
	        }
			
			record = false;
			
			// Clearing this is also what makes further StopRecording calls no-ops.
			recording = null; //the recording object is destroyed and reloaded here between recordings to prevent buildup of old data (assumes that we want a new recording for every playback)
		}
	}
	
	//this function checks every frame to see if it should start or stop a recording.  starting or stopping callused by inspector
	void Update () {
		if(record == true){
			StartRecording();
		} else {
			StopRecording();
		}
	}	

	void OnDestroy () {
		StopRecording();
	}

        
    
}
