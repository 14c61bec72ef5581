/*
 * Displays an error message with a stored retry callback by tweening to position 0; pressing retry
 * runs the callback, then hides the screen.
 */
using System;
using UnityEngine;

public class ErrorScreenHandler : MonoBehaviour {
	[SerializeField]
	TextMesh errorTxt;
	Action retryCall = () => {}; //Default to empty function

	public void ShowErrorScreen(string message, Action retryFunction) {
		errorTxt.text = message;
		retryCall = retryFunction;
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
	}

	public void HideErrorScreen() {
		retryCall = () => {}; //Reset to empty function
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
	}

	private void ErrorRetryPressed() {
		// Must run before HideErrorScreen, which replaces the stored callback with a no-op.
		retryCall();
		HideErrorScreen();
	}
}
