/*
 * Main menu panel: on start it logs the screen, hides the cross-promo banner and plays background
 * music. Play goes through the item-unlocked panel first when an unlock is pending, and otherwise
 * straight to career mode; the other two buttons open store pages.
 */
using UnityEngine;

public class MainMenu_Burger : BasePanel
{
    #region PUBLIC_VARIABLES

    public UIInput deviceID;

    #endregion PUBLIC_VARIABLES

    #region METHOD_REGION

    void Start()
    {
        MRUtilities.Instance.LogScreen("MainMenu_SandwichShop"); // Must Do
        MRUtilities.Instance.HideCrossPromoBanner(); // Must Do
        Singleton<SoundManager>.Instance.PlayBackgroundSound();
    }

    public void PlayBtnClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // NewItem clears this flag when shown, so the unlock panel appears once per unlock.
        if (Singleton<GameManager>.Instance.isNewItemUnlocked)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ItemUnlocked);
        }
        else
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CareerMode);
        }
    }

    public void RateUsBtnClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        Application.OpenURL("market://details?id=com.examplestudio.sandwichshop");
    }

    public void MorefunBtnClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        Application.OpenURL("market://search?q=pub:Example+Studio");
    }

    #endregion METHOD_REGION
}
