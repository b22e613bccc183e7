using UnityEngine;

public class FootTexAnim : MonoBehaviour {
	
	Vector2 textureOffset;
	bool opening = false;
	public bool openEyes;
	public bool closeEyes;
	
	// This is just a simple script
	// You can make it so this is more generic (use other floats for extra animation)
	// Or you can just have a certain tex-coord point at which the color changes.
	
	float xDir;
	float yDir;

	Vector2 point1;
	Vector2 point2;
	
	bool isAnimating;
	bool isLooping;
	
	float sizePerFrame=0.25f;
	
	// Use this for initialization
	void Start () 
	{
		textureOffset = new Vector2(0,0.75f);
	}
	
	public void AnimateTex(Vector2 point1,Vector2 point2,float xDir,float yDir,bool isLooping){
		this.point1 = point1;
		this.point2 = point2;
		this.xDir = (xDir<0)?(-1):1;
		this.yDir = (yDir<0)?(-1):1;
		textureOffset = point1;
		isAnimating= true;
		this.isLooping = isLooping;
	}
	
	void LoopY(){
		textureOffset.y += sizePerFrame*yDir;
		if(textureOffset.y>=1){ textureOffset.y = 0; }
		else if(textureOffset.y<0){ textureOffset.y = 1-sizePerFrame; }
	}
	// Update is called once per frame
	void Update () 
	{
		if(isAnimating){
			textureOffset.x += sizePerFrame*xDir;
			if(textureOffset.x>=1){ 
				textureOffset.x = 0; 
				LoopY();
			}
			else if(textureOffset.x<0){ 
				textureOffset.x = 1-sizePerFrame; 
				LoopY();
			}
			if(textureOffset==point2){ 
				if(!isLooping){ 
					isAnimating = false;
				}
				else { 
					textureOffset = point1;
				}
			}
			
			renderer.material.SetTextureOffset ("_MainTex", textureOffset);
		}
	}
}
