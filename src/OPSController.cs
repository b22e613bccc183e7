/*
 * Links sound sources to the trackers that can hear them. Start collects every OPSSourceTracker in
 * the scene, and LateUpdate drives the ones that are OPSUpdaters. Sources call AddSource,
 * UpdateSource and RemoveSource, and trackers call UpdateObject, when they activate, move or end.
 * Each call looks up the other side's objects in WorldGrid sectors, tests them with CheckDist,
 * adds or removes the link, and then files the moved object in the grid again.
 */
using UnityEngine;
using System.Collections.Generic;

public class OPSController : MonoBehaviour 
{
	public static OPSController		instance;
	
	private List<OPSSourceTracker>	allTrackers;
	private List<OPSSource>			activeSources;
	
	public	int						numObjTrackersPerFrame = 20;
			
	public bool 					renderAllOPSEveryFrame = true;
	
	
	
	//I recommend varying these values based on your project's needs
	public static float minFadeClampDist				=	25;
	public static float maxFadeClampDist				=	50;
	public static float minFadeClampAlpha				=	0;
	
	void Awake()
	{
		// Sets a 30 frames per second target for the whole application, not just this system.
		Application.targetFrameRate = 30;
	}
	
	void Start () 
	{
		instance = this;
		
		allTrackers = new List<OPSSourceTracker>();
		activeSources = new List<OPSSource>();
		
		// Only trackers that exist when Start runs are collected, so trackers spawned later are
		// never driven by LateUpdate.
		OPSSourceTracker[] allRegisteredTrackers = FindObjectsOfType(typeof(OPSSourceTracker)) as OPSSourceTracker[];
	
		for(int i=0;i<allRegisteredTrackers.Length; i++)
		{
			allTrackers.Add(allRegisteredTrackers[i]);
		}
		Debug.Log("Sound Controller loaded with " + allTrackers.Count + " objects.");
	}
	
	void LateUpdate() 
	{
		if(renderAllOPSEveryFrame)
		{		
			for(int i=0;i<allTrackers.Count;i++)
			{
				// Compares exact runtime types, so a subclass of OPSUpdater is skipped.
				if(allTrackers[i].GetType() == typeof(OPSUpdater)) { ((OPSUpdater)allTrackers[i]).OPSUpdate(); }
			}
		}
	}
	
	public void AddSource(OPSSource sourceToAdd)
	{
		activeSources.Add(sourceToAdd);

		// Only trackers filed in the sectors the source covers are tested, not every tracker in
		// the scene.
		foreach(Point p in sourceToAdd.sectors)
		{		
			List<OPSSourceTracker> t = WorldGrid.instance.GetAllTrackersInSector(p);
			for(int i=0;i<t.Count;i++)
			{
				OPSSourceTracker tracker = t[i];
				
				if(CheckDist(tracker, sourceToAdd))
				{
					tracker.AddSource(sourceToAdd);
				}
			}			
		}
	}
	
	public void RemoveSource(OPSSource sourceToRemove)
	{
		activeSources.Remove(sourceToRemove);
		
		// Trackers are unlinked while the source's sectors are still filed, and only then is the
		// source dropped from the grid.
		foreach(Point p in sourceToRemove.sectors)
		{		
			List<OPSSourceTracker> t = WorldGrid.instance.GetAllTrackersInSector(p);
			
			for(int i=0;i<t.Count;i++)
			{
				t[i].RemoveSource(sourceToRemove);
			}
		}
		
		
		WorldGrid.instance.RemoveSource(sourceToRemove);
	}

	public void UpdateSource(OPSSource source)
	{		
		// Only trackers in the sectors listed before the source is filed again are examined, so a
		// tracker found only in the new sectors is linked by a later call.
		foreach(Point p in source.sectors)
		{		
			List<OPSSourceTracker> t = WorldGrid.instance.GetAllTrackersInSector(p);
			for(int i=0;i<t.Count;i++)
			{
				OPSSourceTracker tracker = t[i];
				
				if(CheckDist(tracker, source))
				{
					tracker.AddSource(source);
				}
				else
				{
					//This source is now out of range of the Tracker due to movement update
					tracker.RemoveSource(source);
				}
			}			
		}

		//Find & update the sectors for this source, and its place in the grid
		WorldGrid.instance.RemoveSource(source);
		WorldGrid.instance.AddSource(source);
	}
	
	public void UpdateObject(OPSSourceTracker tracker)
	{		
		foreach(Point p in tracker.sectors)
		{
			List<OPSSource> sectorSources = WorldGrid.instance.GetAllSourcesInSector(p);
			
			foreach(OPSSource source in sectorSources)
			{
				// A destroyed or null source in the sector list is removed from the tracker rather
				// than tested.
				if(source && CheckDist(tracker, source))
				{
					tracker.AddSource(source);
				}
				else
				{
					tracker.RemoveSource(source);
				}
			}	
		}
		
		WorldGrid.instance.RemoveTracker(tracker);
		WorldGrid.instance.AddTracker(tracker);
	}
	
	/// <summary>
	/// With a collider, the source must be closer than peakSoundRangeMax to the nearest point of
	/// the collider's bounds: an edge 3 units away with range 4 passes. Without one, centres must
	/// be closer than peakSoundRangeMax plus soundPickupRange: with 4 + 5 = 9, a gap of 8.5 passes.
	/// Both tests use strict less-than, so an exact match fails.
	/// </summary>
	private bool CheckDist(OPSSourceTracker tracker, OPSSource source)
	{
		Collider trackerColider = tracker.GetTrackerCollider();
		if(trackerColider)
		{
			Vector3 closestPoint = trackerColider.ClosestPointOnBounds(source.transform.position);
			
			if(Vector3.Distance(closestPoint, source.transform.position) < source.peakSoundRangeMax)
			{
				return true;	
			}
			else
			{
				return false;	
			}
		}
		else if(Vector3.Distance(tracker.transform.position, source.transform.position) < source.peakSoundRangeMax + tracker.soundPickupRange)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
