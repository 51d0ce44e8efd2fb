using System;
using System.Collections.Generic;
using UnityEngine;

// This script is intended to provide a central messaging system for sending and recieving
// messages between classes.  The nice thing about doing it this way is that
// you don't have to setup references to other classes just to notify them that
// something has happened.

public static class Messenger
{
	public static bool DEBUG = false;
	// for no parms
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	
	// Begin listening for event named 'eventType'.  Pass a function that takes
	// no parameters for 'handler'.
	public static void AddListener(string eventType, Callback handler)
	{
        lock (eventTable)
        {
    		// The null entry is added first so the combine below always has a key to read.
    		if(!eventTable.ContainsKey(eventType))
    		{
    			eventTable.Add(eventType, null);
    		}
    		eventTable[eventType] = (Callback)eventTable[eventType] + handler;
        }
	}
	
	// Stop listening for event named 'eventType'.  Pass same function that
	// called AddListener.
	public static void RemoveListener(string eventType, Callback handler)
	{
        lock (eventTable)
        {
    		if(eventTable.ContainsKey(eventType))
    		{
    			eventTable[eventType] = (Callback)eventTable[eventType] - handler;
    			
    			// Removing the last handler removes the key as well, so the table does not keep
    			// empty entries.
    			if(eventTable[eventType] == null)
    			{
    				eventTable.Remove(eventType);
    			}
    		}
        }
	}
	
	// Invoke event (call the attached methods.).  Does not expect arguments.
	public static void Invoke(string eventType)
	{
		// Reads without taking the lock, so AddListener and RemoveListener running on another
		// thread at the same moment are not guarded against. An event with no listeners does
		// nothing.
		if(DEBUG)
		{
			Debug.Log("MESSAGE: " + eventType);
		}
		
		Delegate del;
		if(eventTable.TryGetValue(eventType, out del))
		{
			Callback callback = (Callback)del;
			
			if(callback != null)
			{
				callback();
			}
		}
	}
}

public static class Messenger <T>
{
	// for one parm
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	
	// Begin listening for event named 'eventType'.  Pass a function that takes
	// a single parameter for 'handler'.
	public static void AddListener(string eventType, Callback<T> handler)
	{
        lock (eventTable)
        {
    		if(!eventTable.ContainsKey(eventType))
    		{
    			eventTable.Add(eventType, null);
    		}
    		eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
        }
	}
	
	// Stop listening for event named 'eventType'.  Pass same function that
	// called AddListener.
	public static void RemoveListener(string eventType, Callback<T> handler)
	{
        lock (eventTable)
        {
    		if(eventTable.ContainsKey(eventType))
    		{
    			eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
    			
    			if(eventTable[eventType] == null)
    			{
    				eventTable.Remove(eventType);
    			}
    		}
        }
	}
	
	// Invoke event (call the attached methods.).  Expects one arg.
	// Will throw an InvalidCastException if an attached method doesn't accept
	// this many arguments.
	public static void Invoke(string eventType, T arg1)
	{
		if(Messenger.DEBUG)
		{
			Debug.Log("MESSAGE: " + eventType + " " + arg1);
		}
		
		Delegate del;
		if(eventTable.TryGetValue(eventType, out del))
		{
			Callback<T> callback = (Callback<T>)del;
			
			if(callback != null)
			{
				callback(arg1);
			}
		}
	}
}

public static class Messenger<T, U>
{
	// for two parms
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	
	// Begin listening for event named 'eventType'.  Pass a function that takes
	// two parameters for 'handler'.
	public static void AddListener(string eventType, Callback<T, U> handler)
	{
        lock (eventTable)
        {
    		if(!eventTable.ContainsKey(eventType))
    		{
    			eventTable.Add(eventType, null);
    		}
    		eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
        }
	}
	
	// Stop listening for event named 'eventType'.  Pass same function that
	// called AddListener.
	public static void RemoveListener(string eventType, Callback<T, U> handler)
	{
        lock (eventTable)
        {
    		if(eventTable.ContainsKey(eventType))
    		{
    			eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
    			
    			if(eventTable[eventType] == null)
    			{
    				eventTable.Remove(eventType);
    			}
    		}
        }
	}
	
	// Invoke event (call the attached methods.).  Expects two args.
	// Will throw an InvalidCastException if an attached method doesn't accept
	// this many arguments.
	public static void Invoke(string eventType, T arg1, U arg2)
	{
		if(Messenger.DEBUG)
		{
			Debug.Log("MESSAGE: " + eventType + " " + arg1 + ", " + arg2);
		}
		
		Delegate del;
		if(eventTable.TryGetValue(eventType, out del))
		{
			Callback<T, U> callback = (Callback<T, U>)del;
			
			if(callback != null)
			{
				callback(arg1, arg2);
			}
		}
	}
}
