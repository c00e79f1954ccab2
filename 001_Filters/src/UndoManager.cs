/*
 * Keeps a bounded, linear undo history of level snapshots. Commit drops any redo entries past the
 * current node and then stores a Command holding a new DALRITOLevel built from LevelInfo.current.
 * Undo and Redo move the current node, replace LevelInfo.current with a level built from the
 * stored one, and broadcast ReloadWorld. EventAck carries a success flag and message, and
 * ObjectClone deep-copies serializable objects by a binary serialization round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class EventAck
{
    public bool IsSuccess;
    public string Message;
    public EventAck()
    {
        IsSuccess = false;
        Message = string.Empty;
    }
    public EventAck(bool success, string message)
    {
        IsSuccess = success;
        Message = message;
    }
}
public class Command
{
	public delegate void Action();
    public readonly string caption;
    public readonly DALRITOLevel worldState;

    public Command(string caption, DALRITOLevel worldState)
    {
        this.caption = caption;
        this.worldState = worldState;
    }
}
public static class ObjectClone
{
    /// <summary>
    /// Perform a deep Copy of the object, which has to be marked Serializable.
    /// </summary>
    /// <typeparam name="T">The type of object being copied, which may be any Serializable type.</typeparam>
    /// <param name="RealObject">The instance of T being Deep copied.</param>
    /// <returns>A new instance of T, which is an exact copy of RealObject.</returns>
    public static T Clone<T>(T RealObject)
    {
        // The check uses the static type T and comes before the null check, so null still throws
        // for a non-serializable T.
        if (!typeof(T).IsSerializable)
        {
            throw new ArgumentException("The type must be marked Serializable", "RealObject");
        }

        if (ReferenceEquals(RealObject, null))
        {
            return default(T);
        }

        Stream serializedClone = new MemoryStream();
        System.Runtime.Serialization.IFormatter formatter;
        T result;
        try
        {
            formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(serializedClone, RealObject);
            serializedClone.Seek(0, SeekOrigin.Begin);
            result = (T)formatter.Deserialize(serializedClone);
        }
        finally
        {
            serializedClone.Dispose();
        }
        return result;
    }
}
;
public class UndoRedoManager : MonoBehaviour
{
   
    private LinkedListNode<Command> currentPosition;
    private LinkedList<Command> history = new LinkedList<Command>();
    private uint maxHistorySize = 10;

    void Start()
    {
        //Set up the basics
        if (currentPosition == null)
        {
            FlushHistory();
        }
    }

    internal Command CurrentCommand { get { return currentPosition == null ? null : currentPosition.Value; } }
    
    public bool CanUndo
    {
        get
        {
            // The first node has no Previous, so the initial snapshot is never undone past.
            return currentPosition != null && currentPosition.Previous != null;
        }
    }

    public bool CanRedo
    {
        get
        {
            return currentPosition != null && currentPosition.Next != null;
        }
    }

    public void Undo()
    {
        if (CanUndo)
        {
            currentPosition = currentPosition.Previous;
            // The level is swapped for a copy of the stored snapshot, so later edits leave the
            // snapshot as it was, and the scene is rebuilt through ReloadWorld.
            LevelInfo.current = new DALRITOLevel(CurrentCommand.worldState);
			transform.parent.BroadcastMessage("ReloadWorld");
        }
    }

    public void Redo()
    {
        if (CanRedo)
        {
            currentPosition = currentPosition.Next;
            LevelInfo.current = new DALRITOLevel(CurrentCommand.worldState);
			transform.parent.BroadcastMessage("ReloadWorld");
        }
    }

    public void Commit(string caption)
    {
    	Debug.Log("Commit");
		// Drops redo entries past the current node; e.g. with A, B, C after undoing to A,
		// committing D leaves A, D.
		while (history.Last != currentPosition)
        {
            history.RemoveLast();
        }

		// The cast requires LevelInfo.current to be a DALRITOLevel.
		currentPosition = history.AddLast(new Command(caption, new DALRITOLevel((DALRITOLevel)LevelInfo.current)));
        TruncateHistory();
    }

    public void FlushHistory()
    {
        history.Clear();
		currentPosition = null;
        // The emptied history restarts with one Initial entry built from the current level.
        Commit("Initial");
    }

    public IEnumerable<string> UndoCommands
    {
        get
        {
            // Both lists start with the current command itself, walking back to the oldest here or
            // forward to the newest in RedoCommands.
            var iter = currentPosition;
            while (iter != null)
            {
                yield return iter.Value.caption;
                iter = iter.Previous;
            }
        }
    }

    public IEnumerable<string> RedoCommands
    {
        get
        {
            var iter = currentPosition;
            while (iter != null)
            {
                yield return iter.Value.caption;
                iter = iter.Next;
            }
        }
    }

    public uint MaxHistorySize
    {
        get
        {
            return maxHistorySize;
        }
        set
        {
            maxHistorySize = value;
            TruncateHistory();
        }
    }

    private void TruncateHistory()
    {
        // The oldest entries go first, and if the current node is removed the pointer moves to the
        // next one; e.g. MaxHistorySize 3 with 5 entries drops the first two.
        while (history.Count > maxHistorySize)
        {
            if (history.First == currentPosition)
            {
                currentPosition = currentPosition.Next;
            }
            history.RemoveFirst();
        }
    }
}
