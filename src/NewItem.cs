/*
 * Shows the item unlocked by the last win, then continues into career mode. It clears
 * isNewItemUnlocked at start so later Play taps skip this panel, and it reads UnlockItemIndex
 * minus one because ScoreBoard advances that index right after unlocking.
 */
using UnityEngine;

public class NewItem : BasePanel
{
    #region PUBLIC_FIELD

    public UILabel itemNameLb;
    public UITexture unlockedItem;
    public Texture[] items;

    #endregion PUBLIC_FIELD

    #region METHOD_REGION

    void Start()
    {
        MRUtilities.Instance.LogScreen("NewItemUnlocked_SandwichShop"); // Must Do
        MRUtilities.Instance.HideCrossPromoBanner(); // Must Do
        Singleton<GameManager>.Instance.isNewItemUnlocked = false;
        itemNameLb.text = Singleton<GameManager>.Instance.itemsNames[Singleton<GameManager>.Instance.UnlockItemIndex - 1];
        unlockedItem.mainTexture = items[Singleton<GameManager>.Instance.UnlockItemIndex - 1];
        unlockedItem.MakePixelPerfect();
    }

    public void ContinuedButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CareerMode);
    }

    #endregion METHOD_REGION
}
