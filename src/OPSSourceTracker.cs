/*
 * A listener that keeps a list of the sources that can reach it. On its first Update it files
 * itself in WorldGrid and asks OPSController for its in-range sources. After that, a non-static
 * object asks again whenever it moves. Its members are virtual so that subclasses can change how
 * sources are stored or ranges measured.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class OPSSourceTracker : MonoBehaviour 
{
	protected List<OPSSource>	sourcesInRange = new List<OPSSource>();
	public 	 List<Point>		sectors;
	
	public bool DEBUG;
	
	public float soundPickupRange = 5.0f;

	private Vector3 lastPosition;
	protected Collider myCollider;
	
	protected bool isInitialized;
	
	void Start () 
	{
		lastPosition = new Vector3(99999, 99999, 99999);
	}
	
	protected virtual void Init()
	{	
		//Cache Collider
		myCollider = collider;
		
		//Once we can be initialized, we need to add ourselves to the list!
		WorldGrid.instance.AddTracker(this);
		
		// Recording the position here means the Update right after Init does not query a second
		// time.
		lastPosition = transform.position;
		OPSController.instance.UpdateObject(this);
		
		if(DEBUG)
		{
			Debug.Log(name + "'s SECTORS: ");
			
			for(int i=0;i<sectors.Count;i++)
			{
				Debug.Log("Sector " + i + ": " + sectors[i].x + ", " + sectors[i].y);	
			}
		}
		
		isInitialized = true;
	}
	
	protected virtual void Update()
	{
		if(!isInitialized)
		{
			Init();
		}
		
		// Static GameObjects never query again after Init.
		if(!gameObject.isStatic && transform.position != lastPosition)
		{
			lastPosition = transform.position;
			OPSController.instance.UpdateObject(this);
		}
	}
	
	public virtual void ReplaceSources(List<OPSSource> newSources)
	{
		// Holds the caller's list itself from now on, so later changes to either side are shared.
		sourcesInRange = newSources;	
	}
	
	public virtual void AddSource(OPSSource source)
	{
		// The Contains check keeps each source listed at most once.
		if(!sourcesInRange.Contains(source)) { sourcesInRange.Add(source); }
	}
	
	public virtual void RemoveSource(OPSSource source)
	{
		if(sourcesInRange.Contains(source)) { sourcesInRange.Remove(source); }
	}
	
	/// <summary>
	/// Prefers the collider cached in Init and falls back to the live one before Init. Null makes
	/// CheckDist use soundPickupRange instead.
	/// </summary>
	public virtual Collider GetTrackerCollider()
	{
		if(myCollider)
		{
			return myCollider;
		}
		else if(collider)
		{
			return collider;
		}
		else
		{
			return null;
		}
	}
	
	public virtual float GetTrackerRange()
	{
		return soundPickupRange;
	}
}
