using UnityEngine;

/// <summary>
/// Tweens a panel between its positions, e.g. on and off the screen.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] Positions;
	public float TweenTime = 0.5f;

	public void MoveToPostion(int index)
	{
		MoveToPostion(index, true, TweenTime);
	}

	/// <summary>
	/// ease overshoots and settles; time is the tween's length, 0 to get there on the next frame.
	/// </summary>
	public void MoveToPostion(int index, bool ease, float time)
	{
		LTDescr tween = LeanTween.moveLocal(gameObject, Positions[index], time);
		if (ease)
			tween.setEase(LeanTweenType.easeOutBack);
	}
}
