/*
 * Lose panel: on start it logs the screen, shows the cross-promo banner and an interstitial, and
 * plays background music. Home pops back to the main menu, and Replay pops back to a new
 * career-mode day.
 */
using UnityEngine;

public class LoseScreen : BasePanel
{
    #region METHOD_REGION

    void Start()
    {
        MRUtilities.Instance.LogScreen("Lose_SandwichShop"); // Must Do
        MRUtilities.Instance.ShowCrossPromoBanner(); // Must Do
        MRUtilities.Instance.ShowInterstitialAd(true); // Must Do
        Singleton<SoundManager>.Instance.PlayBackgroundSound();
    }

    public void HomeBtnClicked()
    {
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }

    public void ReplayBtnClicked()
    {
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.CareerMode);
    }

    #endregion METHOD_REGION
}
