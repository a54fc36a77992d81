/*
 * Plays a sprite-sheet animation by setting the renderer's texture scale to one grid cell and
 * moving its offset to the cell for the current frame, recomputed every Update from elapsed time.
 */
using UnityEngine;
using System;

[System.Serializable]
public partial class SpriteAnim : MonoBehaviour
{
	public virtual void Update ()
	{
		aniSprite(columnSize,rowSize,colFrameStart,rowFrameStart,totalFrames,framesPerSecond);
	}

	public virtual void aniSprite (int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond)
	{
		// The frame comes from global time, so no counter is stored; for example, 10 fps at 2.35 s
		// gives frame 23.
		int index=(int)(framesPerSecond*Time.time);
		index=index%totalFrames;
		Vector2 size= new Vector2(1.0f/columnSize,1.0f/rowSize);
		var uIndex= index%columnSize;
		var vIndex= index/columnSize;
		// UV origin is bottom-left, so rows count down from the top; 4 rows with vIndex 1 gives y
		// 0.5.
		Vector2 offset= new Vector2((uIndex+colFrameStart)*size.x,(1.0f-size.y)- (vIndex+rowFrameStart)*size.y);
		
		renderer.material.mainTextureOffset=offset;
		renderer.material.mainTextureScale= size;
	}
}
