using UnityEngine;

public class SearchNode
{
	public Pathnode pathnode;
	public SearchNode parent;
	
	//How expensive is it to move to this node
	public float gCost;
	//How far away from the endpoint are we
	public float hCost;
	//Overall cost of this node = gCost + hCost
	public float fCost;
	
	public SearchNode()
	{	
	}
	
	public void InitializeNode(Pathnode linkNode, SearchNode parentNode, Pathnode endTarget)
	{
		pathnode = linkNode;
		
		parent = parentNode;
		
		gCost = CalcGCost(parent);
		hCost = CalcHCost(endTarget);
		
		CalcSetFCost();
	}
	
	public float CalcGCost(SearchNode givenParent)
	{
		return givenParent.gCost + Vector3.Distance(givenParent.pathnode.transform.position,pathnode.transform.position);
	}
	
	public float CalcHCost(Pathnode endTarget)
	{
		return Vector3.Distance(endTarget.transform.position,pathnode.transform.position);
	}
	
	public float CalcSetFCost()
	{
		fCost = hCost + gCost;
		
		return fCost;
	}
}
