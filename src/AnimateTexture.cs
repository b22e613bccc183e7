/*
 * Scrolls a texture offset across a grid of frames, one step per frame. AnimateTex sets the start
 * and end offsets, step sizes and directions, and turns animation on. Update then advances x,
 * wraps into the next row through LoopY and writes the offset to the second material.
 */
using UnityEngine;

public class AnimateTexture : MonoBehaviour 
{
	public Vector2 textureOffset;
	float xDir;
	float yDir;
	float sizePerFrameX;
	float sizePerFrameY;
	
	Vector2 point1 = new Vector2(0,0);
	Vector2 point2 = new Vector2(0,0);
	
	public bool isAnimating;
	bool isLooping;
	
	void Start () {}
	
	public void AnimateTex
		(Vector2 point1, Vector2 point2, float xDir, float yDir, 
		 float sizeX, float sizeY, bool isLooping)
	{
		this.point1 = point1;
		this.point2 = point2;
		// Only the sign is kept, so a negative value steps by -1 and zero or a positive value
		// steps by +1.
		this.xDir = xDir < 0f ? -1f : 1f ;
		this.yDir = yDir < 0f ? -1f : 1f ;
		this.sizePerFrameX = sizeX;
		this.sizePerFrameY = sizeY;
			
		this.textureOffset = point1;
		isAnimating = true;
		this.isLooping = isLooping;
	}
	
	/// <summary>
	/// A row step past either edge wraps, so y reaches 1 and resets to 0, or drops below 0 and
	/// moves to the last row at 1 - sizeY.
	/// </summary>
	void LoopY()
	{
		textureOffset.y += (sizePerFrameY*yDir);
		if (textureOffset.y >= 1f) {
			textureOffset.y = 0;
		}else if (textureOffset.y < 0f){
			textureOffset.y = 1f-sizePerFrameY;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isAnimating) 
		{
			textureOffset.x += (sizePerFrameX*xDir);
			// With sizeX 0.25 moving right, x goes 0.75 to 1.0, resets to 0, and y moves one row.
			if (textureOffset.x >= 1f) {
				textureOffset.x = 0;
				LoopY();
			}else if (textureOffset.x < 0f){
				textureOffset.x = 1f-sizePerFrameX;
				LoopY();
			}
		
			// stop when pixels end on point 2
			if ( textureOffset == point2 ) {
				
				// if not looping then end animation
				if (!isLooping) {
					isAnimating = false;
					
				// else, loop back to original texture
				}else {
					textureOffset = point1;
				}			
			}
			
		    renderer.materials[1].SetTextureOffset ("_MainTex", textureOffset);
		} // if isAnimating
	}// update
}
