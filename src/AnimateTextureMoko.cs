/*
 * At start, picks a random texture from the array for the first material. AnimateTex then scrolls
 * the second material's texture offset each frame, one frame size at a time from point1 toward
 * point2. At point2 it either stops or loops back to point1.
 */
using UnityEngine;

public class AnimateTextureMoko : MonoBehaviour 
{	
	public Vector2 textureOffset;
	
	float xDir ;
	float yDir;
	
	float sizePerFrameX;
	float sizePerFrameY;
	
	Vector2 point1;
	Vector2 point2;
	
	public bool isAnimating;
	bool isLooping;
	
	public Texture[] textureArray;
	Texture mokoTexture;
	

	void Start() 
	{
		if (textureArray.Length >= 1)
		{
			int i = Random.Range(0, textureArray.Length);
			mokoTexture = textureArray[i];
		}
					
		if (mokoTexture) {
			renderer.materials[0].SetTexture("_MainTex", mokoTexture);
		}
	}
	
	public void AnimateTex(Vector2 point1, Vector2 point2, float xDir, float yDir, float sizeX, float sizeY, bool isLooping)
	{
		this.point1 = point1;
		this.point2 = point2;
		// Only the sign of each direction is kept, so every step moves exactly one frame size.
		this.xDir = xDir<0? -1:1;
		this.yDir = yDir<0? -1:1;
		sizePerFrameX = sizeX;
		sizePerFrameY = sizeY;
		textureOffset = point1;
		isAnimating = true;
		this.isLooping = isLooping;		
	}
	
	void LoopY()
	{
		textureOffset.y +=  (sizePerFrameY*yDir);
		
		if(textureOffset.y >= 1.0f)
			textureOffset.y = 0;
		else if (textureOffset.y < 0)
			textureOffset.y = 1.0f - sizePerFrameY;
	}
	
	void Update()
	{
		
		if(isAnimating)
		{
			textureOffset.x +=  (sizePerFrameX*xDir);
			
			// Passing the right or left edge wraps x and moves y by one row; with sizeX 0.25 from
			// 0, x goes 0.25, 0.5, 0.75, then 1.0 resets to 0.
			if(textureOffset.x >= 1.0f)
			{
				textureOffset.x = 0;
				LoopY();
			}
			else if (textureOffset.x < 0)
			{
				textureOffset.x = 1.0f - sizePerFrameX;
				LoopY();
			}
			
			// Vector2 equality is approximate, so point2 has to fall on the stepped grid to be
			// matched.
			if(textureOffset == point2)
			{		
				if(!isLooping)
				{
					isAnimating = false;
				}
				else
				{
					textureOffset = point1;
				}
			}
					
			renderer.materials[1].SetTextureOffset ("_MainTex", textureOffset);
		}
	}
	
	public void changeTextureOffset(Vector2 textureOffset){
		renderer.materials[1].SetTextureOffset("_MainTex", textureOffset);
	}
}
