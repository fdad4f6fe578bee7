/*
 * Win panel: on start it advances the game manager's day count and recomputes difficulty. It
 * unlocks the next item when that item's day is reached, raises the daily target every fifth day,
 * and then shows the days left until the next unlock. Continue leads to the unlock panel when one
 * is pending, and otherwise back to career mode; Home returns to the main menu.
 */
using UnityEngine;

public class ScoreBoard : BasePanel
{
    #region PUBLIC_FIELD

    public UILabel itemUnlockLabel;

    public GameObject goodjobTxt;
    public GameObject newrecordTxt;
    public GameObject replayBtn;
    public GameObject continueBtn;

    public GameObject tick;
    public GameObject cross;

    public GameObject conffetiParticle;

    #endregion PUBLIC_FIELD

    #region PRIVATE_FIELDS

    private int index = 0;

    #endregion PRIVATE_FIELDS

    #region METHOD_REGION

    void Start()
    {
        MRUtilities.Instance.LogScreen("Win_SandwichShop"); // Must Do
        MRUtilities.Instance.ShowCrossPromoBanner(); // Must Do
        MRUtilities.Instance.ShowInterstitialAd(true); // Must Do
        Singleton<SoundManager>.Instance.PlayBackgroundSound();
        CheckValuesRelatedToModes();
        // The days-left group is hidden when an item was just unlocked or none is left to unlock.
        if (Singleton<GameManager>.Instance.isNewItemUnlocked || Singleton<GameManager>.Instance.UnlockItemIndex >= Singleton<GameManager>.Instance.numOfDaysToUnlockItems.Length)
        {
            itemUnlockLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // Shows the days left until the next unlock.
            itemUnlockLabel.text = (Singleton<GameManager>.Instance.numOfDaysToUnlockItems[Singleton<GameManager>.Instance.UnlockItemIndex] - Singleton<GameManager>.Instance.TotalDaysCount).ToString();
        }
    }

    public void HomeBtnClicked()
    {
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }

    /// <summary>
    /// Pushes the unlock panel instead of popping, so that panel's Continue then pushes career
    /// mode.
    /// </summary>
    public void ContinueBtnClicked()
    {
        if (Singleton<GameManager>.Instance.isNewItemUnlocked)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ItemUnlocked);
        }
        else
        {
            GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.CareerMode);
        }
    }

    /// <summary>
    /// Tiers are checked from highest down with strict greater-than, so a day equal to midLevelDays
    /// is MidLevel when it exceeds beginnerDays. An unlock needs an exact match: an entry of 7
    /// unlocks only when the count becomes 7, and the index bound check keeps the lookup in range
    /// once every item is unlocked. Every fifth day (5, 10, 15) adds one to the target.
    /// </summary>
    void CheckValuesRelatedToModes()
    {
        // Runs once per Start, so each visit to this panel counts as one finished day.
        Singleton<GameManager>.Instance.TotalDaysCount++;

        if (Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.midLevelDays)
        {
            Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.AdvancedLevel;
        }
        else if (Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.beginnerDays)
        {
            Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.MidLevel;
        }
        else if (Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.trainingdays)
        {
            Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.BeginnerLevel;
        }
        else
        {
            Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.Training;
        }

        if (Singleton<GameManager>.Instance.UnlockItemIndex < Singleton<GameManager>.Instance.numOfDaysToUnlockItems.Length)
        {
            if (Singleton<GameManager>.Instance.TotalDaysCount == Singleton<GameManager>.Instance.numOfDaysToUnlockItems[Singleton<GameManager>.Instance.UnlockItemIndex])
            {
                Singleton<GameManager>.Instance.isNewItemUnlocked = true;
                Singleton<GameManager>.Instance.itemsToUnlock[Singleton<GameManager>.Instance.UnlockItemIndex].isLocked = false;
                Singleton<GameManager>.Instance.UnlockItemIndex += 1;
            }
        }

        if (Singleton<GameManager>.Instance.TotalDaysCount % 5 == 0)
        {
            Singleton<GameManager>.Instance.CareerModeTarget = Singleton<GameManager>.Instance.CareerModeTarget + 1;
        }
    }

    #endregion METHOD_REGION
}
