/*
 * Runs one career-mode day of the sandwich game. After a 2 s pause it shows a random order (a
 * burger set) made of numbered ingredient pieces and add-ons. The player must tap the ingredients
 * in order and the add-ons in any order before a shared countdown ends. Correct taps stack
 * textured clones under the burger or add-on parent, and a wrong tap refills the order's lists
 * from their mirror copies and clears the stack. A finished order scores a point, and 1 s later
 * ShowNextOption resets the clock and builds the next order; reaching the day's target calls
 * GameWin, and running out of time calls GameLost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameplayCareerMode : BasePanel
{
    #region FIELD_INITIALIZATIONS

    /// <summary>
    /// Counts of unlocked entries in the game manager's sandwich and add-on dictionaries, filled by
    /// InitializeArray; they bound the texture indices that order generation may draw.
    /// </summary>
    private int availableItemsCount = 0, availableAdonsCount = 0;

    /// <summary>
    /// Index into burgerSets of the order on screen, drawn from 0 up to the difficulty level's
    /// entry in levelDifficultySets, exclusive.
    /// </summary>
    private int currentOption = 0;

    private int rndIndex = 0;

    /// <summary>
    /// Number of add-ons the current order started with; AdonsItemClicked compares it with what
    /// remains to pick the add-on layout and slot.
    /// </summary>
    private int adonsCount = 0;

    /// <summary>
    /// Last spawned clone (stacked piece, add-on or coin particles); each spawn overwrites it.
    /// </summary>
    private GameObject itemClone;

    /// <summary>
    /// Ingredient numbers still to tap, in the required order; index 0 is the next expected tap,
    /// and correct taps remove from the front.
    /// </summary>
    private List<int> itemsInOption;
    /// <summary>
    /// Full copy of the order taken by PopulateMirrorLists right after generation, so
    /// PressedWrongOption can refill the working lists.
    /// </summary>
    private List<int> itemsInOptionMirror;

    private List<int> adonsInOption;
    private List<int> adonsInOptionMirror;

    /// <summary>
    /// Pool of texture indices for ingredient draws, consumed by GenerateUniqueRandomNumber.
    /// </summary>
    private List<int> rndList;

    public int currCountdownValue; // this value shows the time limit to complete one target

    public int currTargetValue = 0; // this value show the current level target assigned

    public int currScoreValue = 0;

    /// <summary>
    /// Height of the next stacked ingredient's tween target; it grows by 15 per correct ingredient
    /// and returns to 0 on a wrong tap or a new order.
    /// </summary>
    public float offset = 0;

    #endregion FIELD_INITIALIZATIONS

    #region PUBLIC_VARIABLES

    public UILabel timerLb;
    public UILabel targetLb;
    public UILabel scoreLb;
    public UILabel dayLb;
    public UILabel goalLb;
    public UILabel endServiceLb;
    public UILabel scoreAddLb;

    public UILabel expressionLb;

    public GameObject burger;
    public GameObject tray;
    public GameObject adonsParent;

    public UITexture itemTxt;
    public UITexture adonTxt;
    public UITexture clockFiller;

    public Texture[] availableItems;
    public Texture[] availableAdons;

    public GameObject[] burgerSets;

    public GameObject[] adonsPositions;

    public GameObject[] burgerItems;
    public GameObject[] adonsItems;
    public Collider[] itemsColliders;

    public GameObject coinParticles;
    public GameObject[] ticks;
    public GameObject transparentImage;
    public GameObject highlightImage;

    #endregion PUBLIC_VARIABLES

    /// <summary>
    /// Controls the pointing-hand hints on the next expected ingredient; Start turns them off once
    /// TotalDaysCount exceeds 1, so only the first two days show them.
    /// </summary>
    private bool isHandVisible = true;

    #region METHOD_REGION

    void Start()
    {
        MRUtilities.Instance.LogScreen("CareerMode_SandwichShop"); // Must Do
        MRUtilities.Instance.HideCrossPromoBanner(); // Must Do
        Singleton<SoundManager>.Instance.StopOneShotGameLoop();
        transparentImage.GetComponent<TweenAlpha>().PlayForward();
        // The day label is one-based, so a stored count of 0 shows "Day  1".
        dayLb.text = "Day  " + (Singleton<GameManager>.Instance.TotalDaysCount + 1);
        goalLb.text = "Goal: " + Singleton<GameManager>.Instance.CareerModeTarget;
        if (Singleton<GameManager>.Instance.TotalDaysCount > 1)
        {
            isHandVisible = false;
        }
        // Runs before any order is built, so the unlocked counts are set and locked pieces are
        // hidden.
        InitializeArray();
        targetLb.text = 0 + "/" + Singleton<GameManager>.Instance.CareerModeTarget;
        // The lists are created here, before StartGame's first wait ends, because the generation
        // code adds to them directly.
        rndList = new List<int>();
        itemsInOption = new List<int>();
        itemsInOptionMirror = new List<int>();
        adonsInOption = new List<int>();
        adonsInOptionMirror = new List<int>();
        StartCoroutine(StartGame());
    }

    public IEnumerator StartGame()
    {
        yield return new WaitForSeconds(2.0f);
        // randomly showing the options ...
        currentOption = UnityEngine.Random.Range(0, Singleton<GameManager>.Instance.levelDifficultySets[(int)Singleton<GameManager>.Instance.currDifficultyLevel]);
        burgerSets[currentOption].SetActive(true);
        burgerSets[currentOption].transform.Find("1").GetComponent<TweenScale>().ResetToBeginning();
        burgerSets[currentOption].transform.Find("1").GetComponent<TweenScale>().PlayForward();
        burgerSets[currentOption].transform.Find("2").GetComponent<TweenScale>().ResetToBeginning();
        burgerSets[currentOption].transform.Find("2").GetComponent<TweenScale>().PlayForward();

        // Value 1 is added before and after the drawn ingredients, so every order starts and ends
        // with ingredient 1. Passing availableItemsCount - 1 limits the draw pool to texture
        // indices 0 through that count minus one.
        itemsInOption.Add(1);
        AssignIngredientItemsToOptions(availableItems, "sandwich", itemsInOption, availableItemsCount - 1, false);
        itemsInOption.Add(1);
        AssignIngredientItemsToOptions(availableAdons, "adons", adonsInOption, availableAdonsCount, true);
        // Taken before any taps, so it holds the order's full add-on count.
        adonsCount = adonsInOption.Count;
        //  starts the timer
        currCountdownValue = 200;
        // This is the only place the countdown coroutine starts. Later orders reset
        // currCountdownValue instead of starting another, so one loop runs across all orders.
        StartCoroutine(StartCountdown());

        PopulateMirrorLists(); // populate the mirror list so that we can reset the values once player makes wrong selection

        if (isHandVisible && itemsInOption.Count > 0)
        {
            // Hand hints are looked up by ingredient number minus one, so itemsColliders must be
            // ordered by ingredient number starting at 1.
            itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
        }
    }

    public void InitializeArray()
    {
        int itemCount = 0;
        // Walks the keys in dictionary order and uses the running position as the burgerItems
        // index, so the i-th key is taken to match burgerItems[i]. Locked entries are hidden and
        // unlocked ones are counted.
        foreach (string key in Singleton<GameManager>.Instance.sandwich_itemsList.Keys)
        {
            if (Singleton<GameManager>.Instance.sandwich_itemsList[key].isLocked == false)
            {
                availableItemsCount++;
            }
            else
            {
                burgerItems[itemCount].SetActive(false);
            }
            itemCount++;
        }
        itemCount = 0;
        // Same pass for add-ons, indexing adonsItems.
        foreach (string key in Singleton<GameManager>.Instance.sandwich_adonsList.Keys)
        {
            if (Singleton<GameManager>.Instance.sandwich_adonsList[key].isLocked == false)
            {
                availableAdonsCount++;
            }
            else
            {
                adonsItems[itemCount].SetActive(false);
            }
            itemCount++;
        }
    }

    public IEnumerator StartCountdown()
    {
        // Each tick is 0.1 s, and the order is lost once the value drops below zero. With the 200
        // set by StartGame and ShowNextOption, that gives about 20 s, and the clock drains by
        // 200 × 0.005 = 1.0.
        while (currCountdownValue >= 0)
        {
            yield return new WaitForSeconds(0.1f);

            currCountdownValue = currCountdownValue - 1;
            clockFiller.fillAmount = clockFiller.fillAmount - 0.005f;
            if (currCountdownValue < 70)
            {
                // Below 70 ticks (about 7 s left), the warning sound is requested on every tick.
                Singleton<SoundManager>.Instance.PlayRunningOutofTimeSound();
            }
        }

        // Reached only once the value drops below zero; each completed order resets it to 200 and
        // keeps the loop going.
        GameLost();
    }

    public void ShowIceCreamPopAnimation()
    {
        // Plays the latest clone's Animation only when it has one and it isn't already playing.
        if (itemClone.GetComponent<Animation>() && !itemClone.GetComponent<Animation>().isPlaying)
        {
            itemClone.GetComponent<Animation>().Play();
        }
    }

    public IEnumerator PlayItemsSound(GameObject item)
    {
        yield return new WaitForSeconds(0.4f);
        // The sound is chosen by the object's numeric name minus one, so object "1" uses sound
        // index 0.
        Singleton<SoundManager>.Instance.PlayItemSound(int.Parse(item.name) - 1);
    }

    public void IngredientsItemClicked(GameObject item)
    {
        // A tap counts only when the object's numeric name equals the front of itemsInOption; with
        // an empty list, every tap goes to the wrong branch.
        if (itemsInOption.Count > 0 && int.Parse(item.name) == itemsInOption[0])
        {
            // Called before the clone is added, so a pending cleanup can't destroy it.
            FinishPendingCleanup();
            StartCoroutine(PlayItemsSound(item));
            itemsInOption.RemoveAt(0);

            // The shared itemTxt template takes the tapped piece's texture and is then cloned
            // under burger; each clone tweens to its own height.
            itemTxt.mainTexture = Resources.Load<Texture>("items/" + item.name);

            itemClone = NGUITools.AddChild(burger, itemTxt.gameObject);

            itemClone.GetComponent<TweenPosition>().to = new Vector3(-100f, offset, 0f);
            itemClone.SetActive(true);
            // Example: after pieces at heights 0 and 15, the third piece's tween targets y = 30.
            offset += 15;

            // Tick 0 marks the ingredients done; otherwise the hand moves to the next expected
            // piece, and the tapped piece's hand is hidden below.
            if (itemsInOption.Count == 0)
            {
                ticks[0].SetActive(true);
            }
            else if (isHandVisible && itemsInOption.Count > 0)
            {
                itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
            }
            if (isHandVisible)
            {
                item.transform.Find("hand").gameObject.SetActive(false);
            }
            // The same completion check appears in AdonsItemClicked, since an order can finish on
            // either kind of tap.
            if (itemsInOption.Count == 0 && adonsInOption.Count == 0)
            {
                Singleton<SoundManager>.Instance.PlayTargetDoneSound();
                tray.GetComponent<TweenPosition>().PlayForward();
                // Colliders stay off until ShowNextOption turns them back on after 1 s, which
                // blocks taps on the finished order.
                DisableColliders();
                ShowCoinParticles();
                currScoreValue += 1;
                targetLb.text = currScoreValue + "/" + Singleton<GameManager>.Instance.CareerModeTarget;
                Invoke("ShowNextOption", 1.0f);
                ticks[0].SetActive(false);
                ticks[1].SetActive(false);
                ticks[2].SetActive(true);
            }
        }
        else
        {
            // When the expected piece is ingredient 1, a wrong tap flashes the highlight and plays
            // the wrong-option sound; otherwise the trash sound plays.
            if (itemsInOption.Count > 0 && itemsInOption[0] == 1)
            {
                highlightImage.GetComponent<TweenAlpha>().ResetToBeginning();
                highlightImage.GetComponent<TweenAlpha>().PlayForward();
                Singleton<SoundManager>.Instance.PlayWrongOptionSound();
            }
            else
            {
                Singleton<SoundManager>.Instance.PlayTrashSound();
            }
            // Hides the hint on the old expected piece before PressedWrongOption restores the
            // order and shows it on the first piece again.
            if (isHandVisible && itemsInOption.Count > 0)
            {
                itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(false);
            }
            PressedWrongOption();
        }
    }

    public void AdonsItemClicked(GameObject item)
    {
        // Add-ons are accepted in any order: any value still in the list matches.
        if (adonsInOption.Contains(int.Parse(item.name)))
        {
            // The sound index is the numeric name minus 11.
            Singleton<SoundManager>.Instance.PlayAdonsSound(int.Parse(item.name) - 11);
            FinishPendingCleanup();

            // The starting add-on count (1, 2 or 3) picks the layout group in adonsPositions at
            // that count minus one.
            if (adonsCount == 1)
            {
                AssignAdons(0, item.name);
            }
            if (adonsCount == 2)
            {
                AssignAdons(1, item.name);
            }
            if (adonsCount == 3)
            {
                AssignAdons(2, item.name);
            }

            // Removed only after AssignAdons, so its slot index (adonsCount minus remaining)
            // counts the add-ons placed before this one. Remove drops a single occurrence, so an
            // add-on drawn twice takes two taps.
            adonsInOption.Remove(int.Parse(item.name));
            if (adonsInOption.Count == 0)
            {
                ticks[1].SetActive(true);
            }

            if (itemsInOption.Count == 0 && adonsInOption.Count == 0)
            {
                Singleton<SoundManager>.Instance.PlayTargetDoneSound();
                tray.GetComponent<TweenPosition>().PlayForward();
                DisableColliders();
                ShowCoinParticles();
                currScoreValue += 1;
                targetLb.text = currScoreValue + "/" + Singleton<GameManager>.Instance.CareerModeTarget;
                Invoke("ShowNextOption", 1.0f);

                ticks[0].SetActive(false);
                ticks[1].SetActive(false);
                ticks[2].SetActive(true);
            }
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            PressedWrongOption();
        }
    }

    /// <summary>
    /// Fills one group of the current burger set ("sandwich" or "adons") with random textures. Each
    /// child is renamed to its texture's name, and that name is appended to itemsList as a number.
    /// For ingredients, rndList is first loaded with 0 to availableCount minus one and draws go
    /// through GenerateUniqueRandomNumber. Add-ons draw directly with Random.Range, so repeats are
    /// possible. The group's child count sets how many entries are drawn.
    /// </summary>
    void AssignIngredientItemsToOptions(Texture[] itemsArray, string groupName, List<int> itemsList, int availableCount, bool isAdon)
    {
        if (isAdon == false)
        {
            for (int itemCount = 0; itemCount < availableCount; itemCount++)
            {
                rndList.Add(itemCount);
            }
        }
        for (int itemCount = 0; itemCount < burgerSets[currentOption].transform.Find(groupName).childCount; itemCount++)
        {
            if (isAdon == false)
            {
                rndIndex = GenerateUniqueRandomNumber();
            }
            else
            {
                rndIndex = UnityEngine.Random.Range(0, availableCount);
            }
            burgerSets[currentOption].transform.Find(groupName).GetChild(itemCount).GetComponent<UITexture>().mainTexture = itemsArray[rndIndex];
            burgerSets[currentOption].transform.Find(groupName).GetChild(itemCount).GetComponent<TweenScale>().ResetToBeginning();
            burgerSets[currentOption].transform.Find(groupName).GetChild(itemCount).GetComponent<TweenScale>().PlayForward();
            // The rename makes taps and list entries use the same numeric names, so texture names
            // must parse as integers.
            burgerSets[currentOption].transform.Find(groupName).GetChild(itemCount).name = itemsArray[rndIndex].name;
            itemsList.Add(int.Parse(itemsArray[rndIndex].name));
        }
    }

    void AssignAdons(int index, string itemName)
    {
        // Clones the slot template for this add-on into adonsParent and copies the slot's local
        // position. Example: with 3 add-ons, the first tap uses child 3 − 3 = 0 and the second
        // uses 3 − 2 = 1.
        itemClone = NGUITools.AddChild(adonsParent, adonsPositions[index].transform.GetChild(adonsCount - adonsInOption.Count).gameObject);
        itemClone.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("items/" + itemName);
        itemClone.SetActive(true);
        itemClone.transform.localPosition = adonsPositions[index].transform.GetChild(adonsCount - adonsInOption.Count).localPosition;
    }

    void ShowNextOption()
    {
        // This method runs 1 s after an order completes. When the target is reached, GameWin
        // starts its end sequence, and the method still goes on to reset the clock and build the
        // next order.
        if (currScoreValue == Singleton<GameManager>.Instance.CareerModeTarget)
        {
            GameWin();
        }

        Singleton<SoundManager>.Instance.StopInGameLoop();
        // hide completed ticks ...
        ticks[0].SetActive(false);
        ticks[1].SetActive(false);
        ticks[2].SetActive(false);
        clockFiller.fillAmount = 1.0f;
        currCountdownValue = 200;
        offset = 0;

        // Clears the stacked pieces and add-ons of the finished order.
        NGUITools.DestroyChildren(burger.transform);
        NGUITools.DestroyChildren(adonsParent.transform);

        burgerSets[currentOption].SetActive(false);
        currentOption = UnityEngine.Random.Range(0, Singleton<GameManager>.Instance.levelDifficultySets[(int)Singleton<GameManager>.Instance.currDifficultyLevel]);
        burgerSets[currentOption].SetActive(true);
        burgerSets[currentOption].SetActive(true);
        burgerSets[currentOption].transform.Find("1").GetComponent<TweenScale>().ResetToBeginning();
        burgerSets[currentOption].transform.Find("1").GetComponent<TweenScale>().PlayForward();
        burgerSets[currentOption].transform.Find("2").GetComponent<TweenScale>().ResetToBeginning();
        burgerSets[currentOption].transform.Find("2").GetComponent<TweenScale>().PlayForward();

        // The mirrors and the pool are cleared before regeneration; the working lists are already
        // empty because the order was completed.
        itemsInOptionMirror.Clear();
        adonsInOptionMirror.Clear();
        rndList.Clear();

        itemsInOption.Add(1);
        AssignIngredientItemsToOptions(availableItems, "sandwich", itemsInOption, availableItemsCount - 1, false);
        itemsInOption.Add(1);
        AssignIngredientItemsToOptions(availableAdons, "adons", adonsInOption, availableAdonsCount, true);

        adonsCount = adonsInOption.Count;

        PopulateMirrorLists();
        // Undoes the DisableColliders call from the completion branch.
        EnableColliders();
        if (isHandVisible && itemsInOption.Count > 0)
        {
            itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
        }
    }

    void PressedWrongOption()
    {
        // Restarts the same order rather than rejecting just the tap. Ticks and stack height
        // reset, both parents scale out, and the working lists are refilled from the mirrors; the
        // clones are destroyed 0.26 s later.
        offset = 0;
        // reset completed ticks ...
        ticks[0].SetActive(false);
        ticks[1].SetActive(false);
        ticks[2].SetActive(false);

        burger.GetComponent<TweenScale>().PlayForward();
        adonsParent.GetComponent<TweenScale>().PlayForward();

        itemsInOption.Clear();
        adonsInOption.Clear();

        PopulateLists();

        if (isHandVisible && itemsInOption.Count > 0)
        {
            itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
        }

        Invoke("DesctroyBurgerItems", 0.26f);
    }

    void DesctroyBurgerItems()
    {
        // Removes all stacked clones and rewinds both scale tweens so later clones appear at
        // normal size; FinishPendingCleanup can also run this early.
        NGUITools.DestroyChildren(burger.transform);
        NGUITools.DestroyChildren(adonsParent.transform);
        burger.GetComponent<TweenScale>().ResetToBeginning();
        adonsParent.GetComponent<TweenScale>().ResetToBeginning();
    }

    /// <summary>
    /// A correct click during the cleanup after a wrong click finishes that cleanup first, so it
    /// can't take the piece placed now.
    /// </summary>
    void FinishPendingCleanup()
    {
        if (IsInvoking("DesctroyBurgerItems"))
        {
            CancelInvoke("DesctroyBurgerItems");
            DesctroyBurgerItems();
        }
    }

    void PopulateMirrorLists()
    {
        // Appends rather than replaces, so the mirrors must be empty first; ShowNextOption clears
        // them, and in StartGame they start empty.
        foreach (int itemIndex in itemsInOption)
        {
            itemsInOptionMirror.Add(itemIndex);
        }
        foreach (int adonIndex in adonsInOption)
        {
            adonsInOptionMirror.Add(adonIndex);
        }
    }

    void PopulateLists()
    {
        // Appends the mirror contents to the working lists, which PressedWrongOption clears first.
        foreach (int item in itemsInOptionMirror)
        {
            itemsInOption.Add(item);
        }
        foreach (int adon in adonsInOptionMirror)
        {
            adonsInOption.Add(adon);
        }
    }

    void GameWin()
    {
        // Reverses the overlay fade at once over 1.5 s and shows the end labels; ShowGameWinScreen
        // then waits 2.5 s before pushing the win screen.
        Singleton<SoundManager>.Instance.StopInGameLoop();
        transparentImage.GetComponent<TweenAlpha>().delay = 0.0f;
        transparentImage.GetComponent<TweenAlpha>().duration = 1.5f;
        transparentImage.GetComponent<TweenAlpha>().PlayReverse();
        endServiceLb.gameObject.SetActive(true);
        expressionLb.text = "Impressive";
        expressionLb.gameObject.SetActive(true);
        StartCoroutine(ShowGameWinScreen());
    }

    void GameLost()
    {
        // Same sequence as GameWin, but with the timeout sound and "Oops..", ending on the lose
        // screen.
        Singleton<SoundManager>.Instance.PlayTimeoutSound();
        Singleton<SoundManager>.Instance.StopInGameLoop();
        transparentImage.GetComponent<TweenAlpha>().delay = 0.0f;
        transparentImage.GetComponent<TweenAlpha>().duration = 1.5f;
        transparentImage.GetComponent<TweenAlpha>().PlayReverse();
        endServiceLb.gameObject.SetActive(true);
        expressionLb.text = "Oops..";
        expressionLb.gameObject.SetActive(true);
        StartCoroutine(ShowGameLoseScreen());
    }

    public IEnumerator ShowGameWinScreen()
    {
        yield return new WaitForSeconds(2.5f);
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WinScreen);
    }

    public IEnumerator ShowGameLoseScreen()
    {
        yield return new WaitForSeconds(2.5f);
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.LoseScreen);
    }

    private int GenerateUniqueRandomNumber()
    {
        int temp, index;
        // The draw covers every index except the last, and the picked value is then moved to the
        // end, so the next call can't return it again. Example: pool [0,1,2], index 1 returns 1
        // and leaves [0,2,1], so the next call chooses only between 0 and 2. With one entry,
        // Range(0,0) gives 0.
        index = UnityEngine.Random.Range(0, rndList.Count - 1);
        temp = rndList[index];
        rndList.Remove(temp);
        rndList.Add(temp);
        return temp;
    }

    private void DisableColliders()
    {
        foreach (Collider item in itemsColliders)
        {
            item.enabled = false;
        }
    }

    private void EnableColliders()
    {
        foreach (Collider item in itemsColliders)
        {
            item.enabled = true;
        }
    }

    void ShowCoinParticles()
    {
        Singleton<SoundManager>.Instance.PlayCoinsSound();
        // Shows "+" with the new total rather than the increment, because currScoreValue was
        // raised just before; the third finished order shows "+3".
        scoreAddLb.text = "+" + currScoreValue;
        scoreAddLb.GetComponent<TweenAlpha>().ResetToBeginning();
        scoreAddLb.GetComponent<TweenAlpha>().PlayForward();
        scoreAddLb.GetComponent<TweenPosition>().ResetToBeginning();
        scoreAddLb.GetComponent<TweenPosition>().PlayForward();
        scoreAddLb.GetComponent<TweenScale>().ResetToBeginning();
        scoreAddLb.GetComponent<TweenScale>().PlayForward();

        // The particles are parented to this panel at a fixed local position, rotated 90° on x,
        // and the clone replaces itemClone.
        itemClone = NGUITools.AddChild(gameObject, coinParticles);
        itemClone.transform.localPosition = new Vector3(0f, 558.0f, 0f);
        itemClone.transform.localRotation = Quaternion.Euler(90, 0, 0);
        itemClone.SetActive(true);
    }

    #endregion METHOD_REGION
}
