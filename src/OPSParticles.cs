using UnityEngine;

public class OPSParticles : OPSSourceTracker {
	
	//Keeps track of whether or not the particles are active
	private bool activated;
	
	//The resulting particle array, along with a count
	private int particleCount;
	private ParticleSystem.Particle[] particles;
	
    private void Start () {
		
	}
	
	protected override void Update () {
		
		//Calls base Update for OPSSourceTracker (keeps track of sources in range)
		base.Update();
		
		//If there is any source in range, then update particles
		if(sourcesInRange.Count > 0){
			
			//If this is the first time a source comes into range, start emmision
			if(!activated){
				particleSystem.enableEmission = true;
				activated = true;	
			}
			
			//Get all of the particles each frame and store them
			particleCount = particleSystem.particleCount;
			particles = new ParticleSystem.Particle[particleCount];
			particleSystem.GetParticles(particles);
			
			//Reset all particles to invisible state
			for(int i = 0; i < particleCount; i += 1) {
				Color particleColor = particles[i].color;
				
				//Reset the alpha to be invisible
				particleColor.a = 0;
			
				particles[i].color = particleColor;
			}
			
			//Check each sound block to see if it's in hearing range
			foreach(OPSSource source in sourcesInRange){
				
				//Loop through all particles in system
				for(int i = 0; i < particleCount; i += 1) {
					
					//If particle is in range of source, set it to visible
					if(Vector3.Distance(source.transform.position, transform.TransformPoint(particles[i].position)) < source.GetRangeMax(false)) {
						Color particleColor = particles[i].color;
						
							//Set alpha visible
							particleColor.a = 1;							
							
							//Apply new color to local array
							particles[i].color = particleColor;
					}
				}
			}
			
			//Apply colors to the particles at once
			particleSystem.SetParticles(particles, particleCount);
		}
		
		//If no sources are left in range, stop emission
		else {
			if(activated){
				particleSystem.enableEmission = false;				
				activated = false;
			}
		}
	}	
}
