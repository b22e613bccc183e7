/*
 * Plans walking routes for a character across a network of Pathnode waypoints gathered from under
 * pathNetwork in Start. Start must run before CreatePath, because it builds the node list and
 * fetches the CharacterController. CreatePath maps the start and end positions to nodes and seeds
 * the open list. ExploreNetwork then runs an A* search that recurses once per expanded node,
 * shares the open, closed, startNode and targetPathnode fields, and clears the lists when it
 * finishes. The static CheckPath tests whether a straight walk between two points stays on ground
 * and clear of obstacles; in the editor outside play mode it also records where the last test
 * failed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pathfinder : MonoBehaviour {
	
	public GameObject pathNetwork;
	private List<Pathnode> pathnodeList;
	private List<SearchNode> open;
	private List<SearchNode> closed;
	private SearchNode startNode;
	private Pathnode targetPathnode;
	
	private static GameObject PathCollisions;
	
	private CharacterController controller;
	
	public bool DEBUG;
	
	/// <summary>
	/// These values are shared by every pathfinder. stepSize is how far the probe moves per step,
	/// stepHeight plus heightOffset is how high the probe travels above the ground, and maxGapDist
	/// is the longest run of missing ground that still counts as walkable.
	/// </summary>
	public static float stepSize = 0.5f;
	public static float heightOffset = 0f;
	public static float stepHeight = 1.5f;
	public static float maxGapDist = 0.5f;
	
	/// <summary>
	/// Written only in the editor outside play mode, when CheckPath fails, and exposed read-only
	/// below.
	/// </summary>
	private static Vector3 _lastCollisionPoint = Vector3.zero;
	private static Vector3 _lastColliderOrigin = Vector3.zero;
	
	public static Vector3 lastCollisionPoint
	{
		get { return _lastCollisionPoint;}
	}
	public static Vector3 lastColliderOrigin
	{
		get { return _lastColliderOrigin;}
	}
	
	// Use this for initialization
	void Start () {
		open = new List<SearchNode>();
		closed = new List<SearchNode>();
		pathnodeList = new List<Pathnode>();
		
		controller = GetComponent<CharacterController>();
		
		if(!controller)
		{
			Debug.LogError(transform.name+" has no character controller! [Required]");
		}
		
		Pathnode[] pathNodes = pathNetwork.GetComponentsInChildren<Pathnode>();
		
		foreach(Pathnode node in pathNodes)
		{
			pathnodeList.Add(node);
		}
		
		if(pathnodeList == null || pathnodeList.Count == 0)
		{
			Debug.LogError(transform.name+"'s pathfinder has no nodes in its list. Drop in a cluster of nodes that "+transform.name+" should be able to path to. [Required]");
		}
	}
	
	//Start point & end point
	public List<Pathnode> CreatePath (Vector3 startLoc, Vector3 endLoc)
	{
		//Create start point
		startNode = new SearchNode();
		// The start falls back to the plain nearest node when no node is reachable, but a target
		// with no reachable node makes the whole call return null.
		startNode.pathnode = GetClosestReachablePathnode(startLoc);
		
		//Check for end point
		targetPathnode = GetClosestReachablePathnode(endLoc);
		
		if(startNode.pathnode == null)
		{
			startNode.pathnode = GetClosestPathnode(startLoc);
		}
		
		if(targetPathnode == null)
		{
			return null;
		}
		
		//Add to open list
		open.Add(startNode);
		
		//Check for optimal link to target
		List<Pathnode> returnList = ExploreNetwork();
		// If the character can walk straight to the second node, the first is dropped: a path A,
		// B, C becomes B, C when CheckPath from startLoc to B passes.
		if(returnList != null && returnList.Count >= 2 && 
			CheckPath(startLoc, returnList[1].transform.position, controller.center, controller.radius))
			returnList.RemoveAt(0);
		
		return returnList;
	}
	
	public Pathnode GetRandomNode()
	{
		// Needs at least one node; the integer Random.Range excludes its upper bound, so every
		// index can be picked.
		return pathnodeList[Random.Range(0, pathnodeList.Count)];
	}
	
	public Pathnode GetClosestReachablePathnode(Vector3 location)
	{
		Pathnode closestNode = null;

		foreach(Pathnode node in pathnodeList)
		{	
			//Check if object and pathnode are reachable
			if(CheckPath(location, node.transform.position, controller.center, controller.radius))
			{
				//Set if first node
				if(!closestNode)
				{
					closestNode = node;
				}
				//Compare shortest distance
				else if(Vector3.Distance(location, node.transform.position) < 
						Vector3.Distance(location, closestNode.transform.position))
				{
					closestNode = node;
				}
			}
		}
		
		return closestNode;
	}
	
	public Pathnode GetClosestPathnode(Vector3 location)
	{
		Pathnode closestNode = null;
		Pathnode currNode = null;

		// Uses distance only, with no reachability test, and returns null only when the list is
		// empty.
		for(int i = 0; i < pathnodeList.Count; i++)
		{
			currNode = pathnodeList[i];
			
			//Set if first node
			if(closestNode == null)
				closestNode = currNode;
			//Compare shortest distance
			else
			{
				float currentDist = Vector3.Distance(location, currNode.transform.position);
				float closestDist = Vector3.Distance(location, closestNode.transform.position);

				if(currentDist < closestDist)
					closestNode = currNode;
			}
		}
		
		return closestNode;
	}
	
//	Check whether location is reachable and not obstucted (being willing to go up to given height)
	public static bool CheckPath(Vector3 start, Vector3 end, Vector3 collisionCheckOffset, float collisionCheckRadius)
	{
		float startStepHeight = stepHeight;
		float gapDist = 0f;
		
		// With the defaults the probe rides 1.5 units above the start.
		startStepHeight += heightOffset;
		
		Vector3 targetPos = end-start;
		targetPos.y = 0f;
		targetPos.Normalize();
		
		// Measured on the horizontal plane, so a height difference adds no steps; endDist 2 with
		// stepSize 0.5 runs four steps.
		float endDist = Vector3.Distance(new Vector3(start.x,0f,start.z), new Vector3(end.x,0f,end.z));
		
		Vector3 startPos = start;
		startPos.y += startStepHeight;
		
		// Lowering the offset by the probe height brings the sphere cast back down to the
		// character's body height while the probe itself rides above.
		collisionCheckOffset.y -= startStepHeight;
		
		Vector3 stepLanding;	
		
		// Bits 0, 12 and 13 select those physics layers for the forward and ground rays; the
		// sphere cast further down leaves layer 12 out.
		int collisionLayers = (1 << 0) | (1 << 12) | (1 << 13);
		
		for (float currentEndPoint = 0f; currentEndPoint < endDist; currentEndPoint += stepSize)
		{
			if (!Physics.Raycast(startPos, end-start, stepSize, collisionLayers))
			{
				stepLanding = startPos + (targetPos*stepSize);
				
				RaycastHit footingHit;
				int footingLayer = (1 << 0) | (1 << 12) | (1 << 13);
				// The ground ray reaches down twice the probe height, which is 3 units with the
				// defaults.
				if (!Physics.Raycast(stepLanding, -Vector3.up, out footingHit, startStepHeight*2f, footingLayer))
				{
					// With stepSize and maxGapDist both 0.5, one step without ground gives 0.5,
					// which is not over the limit; a second miss in a row gives 1.0 and fails the
					// path.
					gapDist += stepSize;
					if (gapDist > maxGapDist)//if we still don't see ground
					{
						if(Application.isEditor && !Application.isPlaying)
						{
							_lastCollisionPoint = startPos;
							_lastColliderOrigin = startPos;
						}
						return false;//then we have a gap we need to jump
					}
				}
				else
					gapDist = 0f;//reset our gap timer as we found ground
				
				RaycastHit hit;
				int collisionLayer = (1 << 0) | (1 << 13);
				// Sweeps the character's radius one step forward at body height, to catch
				// obstacles the thin forward ray missed.
				if (Physics.SphereCast(startPos + collisionCheckOffset, collisionCheckRadius, targetPos, out hit, stepSize, collisionLayer))
				{
					if(Application.isEditor && !Application.isPlaying)
					{
						_lastCollisionPoint = hit.point;
						_lastColliderOrigin = startPos + collisionCheckOffset;
					}
					return false;
				}

				
				startPos = stepLanding;
				// Moves the probe to the ground that was hit plus the probe height, so it follows
				// slopes and steps; ground found at 0.4 puts the probe at 1.9 with the defaults.
				// When no ground was hit, the probe keeps its height.
				if(footingHit.collider)
					startPos.y += (footingHit.point.y - (startPos.y - startStepHeight));
			}
			else
			{
				if(Application.isEditor && !Application.isPlaying)
				{
					_lastCollisionPoint = startPos;
					_lastColliderOrigin = startPos;
				}
				return false;
			}
		}
		
		return true;//established it is a valid, completely connected path
	}
	
	//Using A* - but only making some, not all connections
	private List<Pathnode> ExploreNetwork()
	{
		// Flags for the current connection, reset after each one.
		bool closedBool = false;
		bool openBool = false;
		
		// An empty open list means the target cannot be reached from the start.
		if(open.Count == 0)
		{
			closed.Clear();
			return null;
		}
		
		if(DEBUG)
		{
			Debug.Log(" ----- Starting new ExploreNetwork() with " + open.Count + " objects in OPEN list. ----- ");
			for(int i = 0; i < open.Count; i++)
			{
				Debug.Log(open[i].pathnode);
			}
			Debug.Log(" -----              ----- ");
		}
		
		SearchNode current = open[0];
		
		for(int i = 1; i < open.Count; i++)
		{
			if(DEBUG)
				Debug.Log("Scanning open node at index " + i);
			
			// Picks the lowest fCost; because the comparison is <=, a later entry wins a tie.
			if(open[i].fCost <= current.fCost)
				current = open[i];
		}

		if(DEBUG)
			Debug.Log("Node " + current.pathnode + " has the lowest fCost in OPEN. Setting current and moving to CLOSED.");
		
		open.Remove(current);
		closed.Add(current);
		
		if(current.pathnode == targetPathnode)
		{
			if(DEBUG)
				Debug.Log("New current node is our destination node. Building optimal path...");
			//Build list if objective found
			List<Pathnode> path = new List<Pathnode>();
				
			// Follows parent links back to the start node, whose parent is null, then reverses the
			// list so the path runs from start to target.
			for(SearchNode final = current; final != null; final = final.parent)
			{
				path.Add(final.pathnode);
			}
			
			path.Reverse();
			if(DEBUG)
				Debug.Log("Building complete. Returning optimal path.");
			
			// Both lists are cleared so the next CreatePath starts fresh.
			open.Clear();
			closed.Clear();
			return path;
		}
		
		if(DEBUG)
			Debug.Log("Successfully scanned OPEN list. Starting exploration of connections...");

		//Brute force - test each connected node
		List<Pathnode> connections = current.pathnode.connections;
		for(int i = 0; i < connections.Count; i++)
		{
			//check if already in closed list
			if(DEBUG)
				Debug.Log("Scanning CLOSED list for connection at index " + i);
			for(int j = 0; j < closed.Count; j++)
			{
				if(closed[j].pathnode == connections[i])
				{
					if(DEBUG)
						Debug.Log("Connection is in CLOSED list, skipping.");
					closedBool = true;
					break;
				}
			}
			
			//else if already a search node, roll new movement cost, and see if faster - if so, update
			if(!closedBool)
			{
				if(DEBUG)
					Debug.Log("Scanning OPEN list for connection at index " + i);
				for(int j = 0; j < open.Count; j++)
				{
					SearchNode currentOpen = open[j];
					
					if(currentOpen.pathnode == connections[i])
					{	
						if(DEBUG)
							Debug.Log("Connection at index " + i + " is already in OPEN list. Comparing paths...");
						// Only gCost is recomputed, since the target and therefore hCost stay the
						// same; an equal cost also takes the new parent.
						float costTemp = currentOpen.CalcGCost(current);
						if(costTemp <= currentOpen.gCost)
						{	
							if(DEBUG)
								Debug.Log("Current path to connection at index " + i + " is more optimal. Setting new parent and recalculating node.");
							currentOpen.parent = current;
							currentOpen.gCost = costTemp;
							currentOpen.CalcSetFCost();
						}
						
						openBool = true;
						break;
					}
				}
				//else add
				if(!openBool)
				{
					if(DEBUG)
						Debug.Log("Connection at index " + i + " is neither CLOSED nor OPEN. Creating new node...");
					
					SearchNode newNode = new SearchNode();
					newNode.InitializeNode(connections[i], current, targetPathnode);
					open.Add(newNode);
				}
				
				openBool = false;
			} 
			
			closedBool = false;
		}
		
		if(DEBUG)
			Debug.Log(" --- ExploreNetwork() completed with " + open.Count + " objects in OPEN list");
		
		// Each expansion makes another call, so the call depth grows with the number of nodes
		// expanded.
		return ExploreNetwork();
	}
}
