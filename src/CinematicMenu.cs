/*
 * Component with empty Start and Update, holding no state or behaviour.
 */
using UnityEngine;

public class CinematicMenu : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
