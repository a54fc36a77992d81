/*
 * Plays a sprite-sheet animation once by moving the material's texture offset and scale across a
 * grid of frames. OnEnable shows frame 0 and starts Anim, which shows later frames with sleepTime
 * between them, and OnDisable stops it.
 */
using UnityEngine;
using System.Collections;

public class SpriteNew : MonoBehaviour {

	public int columnSize;
	public int rowSize;
	public int colFrameStart;
	public int rowFrameStart;
	public int totalFrames;
	public int framesPerSecond;
	public float sleepTime;
	public MyPlayer player;
	
	private IEnumerator Anim()
	{
		// Frame 0 is drawn in OnEnable, so the loop starts at 1 and stops after frame
		// totalFrames-1.
		int frame = 1;
		
		for(; ; )
		{
			yield return new WaitForSeconds(sleepTime);
			aniSprite(columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond, frame);
			frame++;
			if(frame > totalFrames - 1)
			{
				break;
			}
		}
	}
	
	private void OnEnable()
	{
		aniSprite(columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond, 0);
		StartCoroutine("Anim");
	}
	
	private void aniSprite (int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond, int index)
	{
		
		// Example: columnSize 4, rowSize 2, index 5, no start offsets: the scale is (0.25, 0.5),
		// frameCol is 1 and frameRow is 1, so the offset is (0.25, 1-0.5-0.5 = 0). Rows count down
		// from the top because texture v starts at the bottom.
		Vector2 textureSize = new Vector2(1.0f / columnSize, 1.0f / rowSize);
		int frameCol = index % columnSize;
		int frameRow = index / columnSize;
		
		Vector2 frameOffset = new Vector2((frameCol + colFrameStart) *textureSize.x, 1 - textureSize.y - (frameRow + rowFrameStart) * textureSize.y);
		
		renderer.material.mainTextureOffset = frameOffset;
		renderer.material.mainTextureScale = textureSize;
	}

	/// <summary>
	/// Editor reset: shows the top-left cell region at the grid's scale.
	/// </summary>
	private void Reset()
	{
		renderer.material.mainTextureOffset = Vector2.zero;
		renderer.material.mainTextureScale = new Vector2(1.0f / columnSize, 1.0f / rowSize);
	}
	
	private void OnDisable()
	{
		StopCoroutine("Anim");
	}
}
