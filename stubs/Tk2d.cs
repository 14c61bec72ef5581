// Stand-in for the 2D Toolkit (tk2d) plug-in: a sprite with a tint colour and a sprite animator
// that records that its clip plays.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing;

	public void Play()
	{
		Playing = true;
	}
}
