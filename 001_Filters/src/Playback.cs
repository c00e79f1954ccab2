using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Replays a Recorder file one entry per frame into the listed puppets; setting playback in the
/// inspector starts it.
/// </summary>
public class Playback : MonoBehaviour {
	public string filename;
	public bool playback;
	private bool isPlayback;
	
	public GameObjectPuppet [] puppets;
	
	static BinaryFormatter serializer = new BinaryFormatter() { Binder = new RecordingBinder() };

	// Only lets the types a recording is made of be read back.
	private sealed class RecordingBinder : SerializationBinder {
		/// <summary>
		/// Deserialization is limited to the types a Recording is built from; anything else throws
		/// and aborts playback.
		/// </summary>
		private static readonly Type[] allowedTypes = {
			typeof(Recorder.Recording), typeof(List<Hashtable>), typeof(Hashtable), typeof(Hashtable[]),
			typeof(object[]), typeof(float[]), typeof(float), typeof(string)
		};

		public override Type BindToType(string assemblyName, string typeName) {
			foreach (Type type in allowedTypes) {
				if (type.FullName == typeName) return type;
			}
			throw new SerializationException("Unexpected type in recording: " + typeName);
		}
	}

    IEnumerator PlayRecording() {
        Recorder.Recording recording;

		try {
			// A missing, bad or unreadable file is logged and playback ends.
			using (FileStream f = File.OpenRead(filename))
				recording = (Recorder.Recording)serializer.Deserialize(f);
		} catch (Exception e) {
			Debug.LogException(e, this);
			playback = false;
			yield break;
		}

		isPlayback = true;
		try {
			foreach (Hashtable entry in recording.entries) {
				foreach (GameObjectPuppet puppet in puppets) {
					var data = entry[puppet.GetDataName()];
					if (data != null)
						puppet.PutData((Hashtable)data);
				}
				// One entry per frame, so replay speed follows frame rate, not the recorded
				// period.
				yield return null;
			}
		} finally {
			// Resetting playback here means a finished replay does not restart on the next Update.
			isPlayback = false;
			playback = false;
		}
	}
	
	public void StartRecording() {
		// Update calls this every frame while playback is set, so the guard prevents starting
		// overlapping coroutines; it relies on isPlayback, which is set only after the file loads.
		if(isPlayback == false){
			playback = true;
			StartCoroutine("PlayRecording");
		}
	}
	
	public void StopRecording() {
		if(isPlayback == true){
			StopCoroutine("PlayRecording");
			isPlayback = false;
			playback = false;
		}
	}
	
	//this function checks every frame to see if it should start or stop playback of a recording.  starting or stopping callused by inspector
	void Update () {
		if(playback == true){
			StartRecording();
		} else {
			StopRecording();
		}
	}
	
}
