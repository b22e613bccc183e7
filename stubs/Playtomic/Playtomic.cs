// Stand-in for the Playtomic analytics client and its server: the game's events are queued and, with no server here, written to the log when sent.
using UnityEngine;
using System.Collections.Generic;

public class Playtomic : MonoBehaviour
{
	// Null until Initialize, so "if (Playtomic.API)" tells whether stats are on
	public static Playtomic API;
	public static Playtomic_Log Log;
	
	// The client's object outlives level loads (Unity's DontDestroyOnLoad), so it is kept out of the scene
	public static void Initialize(long gameId, string guid, string apiKey)
	{
		API = new Playtomic();
		Log = new Playtomic_Log();
	}
}

// Queues each event with the level it happened in until ForceSend
public class Playtomic_Log
{
	private List<string> events = new List<string>();
	
	public void View()
	{
		Add("View");
	}
	
	public void Play()
	{
		Add("Play");
	}
	
	public void CustomMetric(string name)
	{
		Add("CustomMetric " + name);
	}
	
	public void Heatmap(string metric, string heatmap, long x, long y)
	{
		Add("Heatmap " + metric + " " + heatmap + " " + x + "," + y);
	}
	
	// There is no server: each queued event becomes one log line
	public void ForceSend()
	{
		foreach(string e in events)
		{
			Debug.Log("Playtomic: " + e);
		}
		events.Clear();
	}
	
	private void Add(string e)
	{
		events.Add(e + " (level " + Application.loadedLevelName + ")");
	}
}

// A server's answer, as the game's Playtomic_Responder keeps them
public class Playtomic_Response
{
	public bool Success;
	public string ErrorMessage;
	
	public static Playtomic_Response GeneralError(string message)
	{
		Playtomic_Response response = new Playtomic_Response();
		response.Success = false;
		response.ErrorMessage = message;
		return response;
	}
}

// A link to another stored object; the game's PFObject and PFQuery only list them
public class PFPointer
{
}
