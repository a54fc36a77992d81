/*
 * Plays a sprite-sheet animation once by moving the material's texture offset. Each enable sets
 * the offset to x 4/7, y 0, then starts Anim, which draws frames 1 to totalFrames-1, each after
 * sleepTime. Disabling stops Anim by name, so the next enable replays from the start.
 */
using UnityEngine;
using System.Collections;

public class SpriteNewDown : MonoBehaviour {

	public int columnSize;
	public int rowSize;
	public int colFrameStart;
	public int rowFrameStart;
	public int totalFrames;
	public int framesPerSecond;
	public float sleepTime;
	public MyPlayer player;
	
	/// <summary>
	/// Like SpriteNew, it plays frames 1 to totalFrames-1 once and stops.
	/// </summary>
	private IEnumerator Anim()
	{
		int frame = 1;
		
		for(; ; )
		{
			yield return new WaitForSeconds(sleepTime);
			aniSprite(columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond, frame);
			frame++;
			// Frame 1 is always drawn, even when totalFrames is 1 or 2.
			if(frame > totalFrames - 1)
			{
				break;
			}
		}
	}

	private void Start()
	{
		// Starts at an x offset of 4/7 of the texture width, about 0.571, instead of zero.
		renderer.material.mainTextureOffset = new Vector2((float)4 / 7, 0);
	}
	
	private void OnEnable()
	{
		renderer.material.mainTextureOffset = new Vector2((float)4 / 7, 0);
		// Started by string name so that OnDisable's StopCoroutine("Anim") can stop it.
		StartCoroutine("Anim");
	}
	
	private void aniSprite (int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond, int index)
	{
		
		Vector2 textureSize = new Vector2(1.0f / columnSize, 1.0f / rowSize);
		int frameCol = index % columnSize;
		int frameRow = index / columnSize;
		
		// With 4 columns, 2 rows and both starts 0, index 5 gives column 1, row 1 and offset
		// (0.25, 0).
		Vector2 frameOffset = new Vector2((frameCol + colFrameStart) *textureSize.x, 1 - textureSize.y - (frameRow + rowFrameStart) * textureSize.y);
		
		renderer.material.mainTextureOffset = frameOffset;
		renderer.material.mainTextureScale = textureSize;
	}
	
	private void OnDisable()
	{
		StopCoroutine("Anim");
	}
}
