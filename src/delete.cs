/*
 * An empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;

public class delete : MonoBehaviour 
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
