using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Career progress and the game's data: the ingredients and extras by id, the unlock schedule and
/// the day thresholds of each difficulty. Progress lives for the run.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum DifficultyLevel
    {
        Training,
        BeginnerLevel,
        MidLevel,
        AdvancedLevel
    }

    public class SandwichItem
    {
        public bool isLocked;
    }

    #region PUBLIC_VARIABLES

    public int TotalDaysCount = 0;
    public int CareerModeTarget = 3;

    public int UnlockItemIndex = 0;
    public bool isNewItemUnlocked = false;

    public int trainingdays = 3;
    public int beginnerDays = 8;
    public int midLevelDays = 15;

    public DifficultyLevel currDifficultyLevel = DifficultyLevel.Training;

    /// <summary>
    /// How many burger sets each difficulty may choose from, by DifficultyLevel.
    /// </summary>
    public int[] levelDifficultySets = { 1, 2, 3, 4 };

    /// <summary>
    /// Ingredients "1" (the bread) to "10" and extras "11" to "14"; the locked ones come last, in
    /// unlock order.
    /// </summary>
    public Dictionary<string, SandwichItem> sandwich_itemsList;
    public Dictionary<string, SandwichItem> sandwich_adonsList;

    public SandwichItem[] itemsToUnlock;
    public int[] numOfDaysToUnlockItems = { 2, 4, 6, 9, 12, 15, 18, 21, 25, 30 };
    public string[] itemsNames = { "Tomato", "Cola", "Cheese", "Onion", "Ketchup", "Pickles", "Bacon", "Onion Rings", "Egg", "Chicken" };

    #endregion PUBLIC_VARIABLES

    #region METHOD_REGION

    void Awake()
    {
        sandwich_itemsList = Enumerable.Range(1, 10).ToDictionary(id => id.ToString(), id => new SandwichItem { isLocked = id > 3 });
        sandwich_adonsList = Enumerable.Range(11, 4).ToDictionary(id => id.ToString(), id => new SandwichItem { isLocked = id > 11 });
        // The same objects as in the dictionaries, so an unlock reaches the next day's play.
        string[] unlockOrder = { "4", "12", "5", "6", "13", "7", "8", "14", "9", "10" };
        itemsToUnlock = unlockOrder.Select(id => sandwich_itemsList.ContainsKey(id) ? sandwich_itemsList[id] : sandwich_adonsList[id]).ToArray();
    }

    #endregion METHOD_REGION
}
