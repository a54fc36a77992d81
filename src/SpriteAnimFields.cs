using UnityEngine;

public partial class SpriteAnim : MonoBehaviour
{
	//Sprite sheet layout and playback, set in the inspector
	public int columnSize;
	public int rowSize;
	public int colFrameStart;
	public int rowFrameStart;
	public int totalFrames;
	public int framesPerSecond;
}
