/*
 * Holds one waypoint's outgoing connections for the pathfinder. When DEBUG is on, the editor draws
 * a line to each connection, blue if that node links back and red if the link is one-way.
 */
using UnityEngine;
using System.Collections.Generic;
public class Pathnode : MonoBehaviour {
	public List<Pathnode> connections;
	
	public bool DEBUG;
	
	// Use this for initialization
	void Start () {
	}
	void OnDrawGizmos (){
		if(DEBUG)
		{
			for(int i = 0; i < connections.Count; i++)
			{
				if(connections[i].connections.Contains(this))
				{
					Gizmos.color = new Color(0.0f, 0.0f, 1.0f);
				}
				else
				{
					Gizmos.color = new Color(1.0f, 0.0f, 0.0f);
				}
				Gizmos.DrawLine(transform.position, connections[i].transform.position);
			}
		}
	}
}
