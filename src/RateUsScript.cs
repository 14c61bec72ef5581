/*
 * Handles the rating prompt's three answers: each re-enables main menu input and moves the panel
 * to position 1, yes and don't-show set the rated flag, and only yes opens the store page and adds
 * 30 coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsScript : MonoBehaviour {
    public AnimateTweenUsingPositionArray self;
    MainMenu menu;
    private void Start()
    {
        // The handlers use this cached menu, so a MainMenu must exist when Start runs.
        menu = GameObject.FindObjectOfType<MainMenu>();
    }
    public void OnYes()
    {
        menu.SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.app");
        PreferenceManager.HasRatedUs = true;
        Constants.incrementPlayerCoins(30);
        self.MoveToPostion(1, false, 0f);
    }

    public void OnMayBe()
    {
        menu.SetIgnoreInput(false);
        self.MoveToPostion(1, false, 0f);
    }

    public void OnDontShow()
    {
        menu.SetIgnoreInput(false);
        PreferenceManager.HasRatedUs = true;
        self.MoveToPostion(1, false, 0f);
    }



}
