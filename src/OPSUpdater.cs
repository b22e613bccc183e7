using UnityEngine;

//Shows the sound that reaches this object. Every LateUpdate OPSController calls OPSUpdate, which
//writes the live sources in range into the renderer's material for the OPS shader to draw:
//	_OPSPos<i>		source position (xyz) and how far its pulse front has travelled (w)
//	_OPSRange<i>	sound range min (x) and max (y), with vibration
//	_OPSAlpha<i>	source alpha
//	_OPSCount		number of slots used this frame
public class OPSUpdater : OPSSourceTracker
{
	public const float PULSE_BASE_RANGE = 10.0f;	//Speed of a pulse front, in units per second
	public const int MAX_SOURCES = 8;				//Slots in the material
	
	private static readonly string[] posNames = SlotNames("_OPSPos");
	private static readonly string[] rangeNames = SlotNames("_OPSRange");
	private static readonly string[] alphaNames = SlotNames("_OPSAlpha");
	
	private Material myMaterial;
	
	protected override void Init()
	{
		base.Init();
		
		if(renderer)
		{
			myMaterial = renderer.material;
		}
		else
		{
			Debug.LogError(name + " has an OPS Updater but no RENDERER! [Required]");
		}
	}
	
	public void OPSUpdate()
	{
		if(!myMaterial)
		{
			return;
		}
		
		int count = 0;
		
		for(int i=0;i<sourcesInRange.Count && count < MAX_SOURCES;i++)
		{
			OPSSource source = sourcesInRange[i];
			
			if(!source || !source.isActive)
			{
				continue;
			}
			
			Vector3 pos = source.transform.position;
			
			myMaterial.SetVector(posNames[count], new Vector4(pos.x, pos.y, pos.z, source.pulseDist));
			myMaterial.SetVector(rangeNames[count], new Vector4(source.GetRangeMin(true), source.GetRangeMax(true), 0, 0));
			myMaterial.SetFloat(alphaNames[count], source.GetMaxAlpha());
			
			count++;
		}
		
		myMaterial.SetFloat("_OPSCount", count);
	}
	
	private static string[] SlotNames(string prefix)
	{
		string[] names = new string[MAX_SOURCES];
		
		for(int i=0;i<MAX_SOURCES;i++)
		{
			names[i] = prefix + i;
		}
		
		return names;
	}
}
