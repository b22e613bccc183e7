/*
 * Tags an object with the surface material chosen in the editor, which other code reads through
 * CurrentMaterial.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class to hold material type for a given object.
/// </summary>
public class MaterialType : MonoBehaviour {
	/// <summary>
	/// List of different material types.
	/// </summary>
	public enum eMaterialType
	{
		Dirt,
		Leaves,
		Wood,
		Rock
	}
	
	/// <summary>
	/// The type of material object is constructed of.
	/// 
	/// Set in Unity editor.
	/// </summary>
	public eMaterialType materialType;

	// Use this for initialization
	void Start () 
	{

		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Request current material for a given object.
	/// </summary>
	/// <returns>The material.</returns>
	public eMaterialType CurrentMaterial()
	{
				// Returns the inspector value unchanged; nothing in this class alters it at
				// runtime.
				return materialType;	
	}
}
