// The engine's part that a Unity scene file would hold: the game's one scene with placeholder art,
// each panel's objects wired to its public fields; and the taps that a device would deliver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A button's click, as NGUI's button wiring holds it: the panel's method, given the button when
/// it takes a GameObject.
/// </summary>
public class TapTarget : MonoBehaviour
{
    /// <summary>
    /// The behaviour whose method Tap runs; Build always sets it to the panel the button was built
    /// for.
    /// </summary>
    public MonoBehaviour target;
    /// <summary>
    /// A public method name looked up by reflection; if the method takes a parameter, it receives
    /// the button's GameObject.
    /// </summary>
    public string method;
}

public static class Scene
{
    #region BUILD

    /// <summary>
    /// Unloads the last scene, with the game's progress, and builds a fresh one; its first frame
    /// opens the main menu.
    /// </summary>
    public static void Build()
    {
        // Destroys every object of the last scene, including the GameManager that Singleton holds,
        // so the next line sees a destroyed instance and creates a fresh one with default
        // progress; pending Invokes and coroutines are dropped too.
        Engine.Reset();
        // Must come before the panels are built: its Awake fills the dictionaries that CareerMode
        // and ItemUnlocked read.
        GameManager gameManager = Singleton<GameManager>.Instance;
        // Not a prefab, so Engine starts it on the next Step; its Start sets Instance and pushes
        // MainMenu, which is why the panels can still be assigned on the next line and why the
        // start program calls Engine.Step(0) before showing anything.
        var navigation = new GameObject("UI Root").AddComponent<GameNavigationController>();
        // The order must match GameState, since ShowTopPanel indexes this array by (int)state:
        // MainMenu 0 through LoseScreen 4.
        navigation.panels = new BasePanel[] { MainMenu(), CareerMode(gameManager), ItemUnlocked(gameManager), WinScreen(), LoseScreen() };
    }

    static MainMenu_Burger MainMenu()
    {
        // Button names double as the typed commands: play, rate and more.
        var panel = Panel<MainMenu_Burger>("MainMenu");
        Label(panel.gameObject, "title", "Sandwich Shop");
        panel.deviceID = Add<UIInput>(panel.gameObject, "deviceID");
        Button(panel, panel.gameObject, "play", "PlayBtnClicked");
        Button(panel, panel.gameObject, "rate", "RateUsBtnClicked");
        Button(panel, panel.gameObject, "more", "MorefunBtnClicked");
        return panel;
    }

    static GameplayCareerMode CareerMode(GameManager gameManager)
    {
        var panel = Panel<GameplayCareerMode>("CareerMode");
        GameObject root = panel.gameObject;
        panel.dayLb = Label(root, "day");
        panel.goalLb = Label(root, "goal");
        panel.targetLb = Label(root, "target");
        panel.timerLb = Label(root, "timer");
        panel.scoreLb = Label(root, "score");
        panel.scoreAddLb = Label(root, "scoreAdd");
        // Three tweens share one object so the panel's score popup can fade, move and grow
        // together.
        panel.scoreAddLb.gameObject.AddComponent<TweenAlpha>();
        panel.scoreAddLb.gameObject.AddComponent<TweenPosition>();
        panel.scoreAddLb.gameObject.AddComponent<TweenScale>();
        // Inactive children start hidden and are left out of Show until the panel activates them.
        panel.endServiceLb = Label(root, "endService", "End of service", false);
        panel.expressionLb = Label(root, "expression", "", false);
        panel.burger = Add<TweenScale>(root, "burger").gameObject;
        panel.tray = Add<TweenPosition>(root, "tray").gameObject;
        panel.adonsParent = Add<TweenScale>(root, "adons").gameObject;
        panel.itemTxt = Add<UITexture>(root, "itemTxt", false);
        panel.itemTxt.gameObject.AddComponent<TweenPosition>();
        panel.clockFiller = Add<UITexture>(root, "clock");
        panel.transparentImage = Add<TweenAlpha>(root, "transparent").gameObject;
        panel.highlightImage = Add<TweenAlpha>(root, "highlight").gameObject;
        panel.coinParticles = Child(root, "coins", false);
        panel.ticks = Enumerable.Range(0, 3).Select(i => Child(root, "tick" + i, false)).ToArray();

        // Skip(1) drops the first key, the bread "1" in Awake's insertion order, leaving nine
        // pictures for ids "2" to "10"; the extras keep all four.
        panel.availableItems = gameManager.sandwich_itemsList.Keys.Skip(1).Select(Picture).ToArray();
        panel.availableAdons = gameManager.sandwich_adonsList.Keys.Select(Picture).ToArray();
        // Set i has i + 1 fillings and 1 to 3 extras.
        panel.burgerSets = Enumerable.Range(0, gameManager.levelDifficultySets.Max()).Select(i => BurgerSet(root, i + 1, Math.Max(i, 1))).ToArray();
        // Three hidden layouts, adonsPosition1 to adonsPosition3, with 1, 2 and 3 slots; index 0
        // holds the one-slot layout.
        panel.adonsPositions = Enumerable.Range(1, 3).Select(count => Slots(Child(root, "adonsPosition" + count, false), count)).ToArray();

        // One parent for every ingredient and extra button, each named by its id, so typing "1" to
        // "14" taps them.
        GameObject buttons = Child(root, "buttons");
        panel.burgerItems = gameManager.sandwich_itemsList.Keys.Select(id => Button(panel, buttons, id, "IngredientsItemClicked")).ToArray();
        panel.adonsItems = gameManager.sandwich_adonsList.Keys.Select(id => Button(panel, buttons, id, "AdonsItemClicked")).ToArray();
        // Ingredient colliders first, then extras, so index k here is the same button as in
        // burgerItems followed by adonsItems; Tap skips any button whose collider is disabled.
        panel.itemsColliders = panel.burgerItems.Concat(panel.adonsItems).Select(b => b.GetComponent<Collider>()).ToArray();
        return panel;
    }

    /// <summary>
    /// Called for i 0 to 3 with (1,1), (2,1), (3,2) and (4,3) fillings and extras, giving hidden
    /// sets set1 to set4; Slots first adds the two bread children, then the "sandwich" and "adons"
    /// groups follow them.
    /// </summary>
    static GameObject BurgerSet(GameObject parent, int fillings, int extras)
    {
        GameObject set = Slots(Child(parent, "set" + fillings, false), 2);
        // Children "1" and "2" are the bread slices.
        set.transform.Find("1").GetComponent<UITexture>().mainTexture = Picture("1");
        set.transform.Find("2").GetComponent<UITexture>().mainTexture = Picture("1");
        // Empty filling slots; the panel fills their textures and Show reads them as the order.
        Slots(Child(set, "sandwich"), fillings);
        Slots(Child(set, "adons"), extras);
        return set;
    }

    /// <summary>Adds slot children named "1".."count", each a texture with a scale tween.</summary>
    static GameObject Slots(GameObject parent, int count)
    {
        // Slot i sits at x = 60 * i, so three slots land at 60, 120 and 180; names start at "1",
        // not "0".
        for (int i = 1; i <= count; i++)
        {
            UITexture slot = Add<UITexture>(parent, i.ToString());
            slot.gameObject.AddComponent<TweenScale>();
            slot.transform.localPosition = new Vector3(60f * i, 0f, 0f);
        }
        return parent;
    }

    static NewItem ItemUnlocked(GameManager gameManager)
    {
        var panel = Panel<NewItem>("ItemUnlocked");
        Label(panel.gameObject, "title", "New item unlocked!");
        panel.itemNameLb = Label(panel.gameObject, "itemName");
        panel.unlockedItem = Add<UITexture>(panel.gameObject, "picture");
        var all = gameManager.sandwich_itemsList.Concat(gameManager.sandwich_adonsList);
        // Finds each unlockable's id by reference, since Awake put the very same objects in
        // itemsToUnlock and the dictionaries; itemsToUnlock[1] is extra "12", so items[1] is
        // picture "12".
        panel.items = gameManager.itemsToUnlock.Select(item => Picture(all.First(pair => pair.Value == item).Key)).ToArray();
        Button(panel, panel.gameObject, "continue", "ContinuedButtonClicked");
        return panel;
    }

    static ScoreBoard WinScreen()
    {
        var panel = Panel<ScoreBoard>("WinScreen");
        panel.goodjobTxt = Label(panel.gameObject, "goodjob", "Good job!").gameObject;
        GameObject daysLeft = Child(panel.gameObject, "daysLeft");
        Label(daysLeft, "title", "Days to the next item:");
        panel.itemUnlockLabel = Label(daysLeft, "days");
        Button(panel, panel.gameObject, "home", "HomeBtnClicked");
        // The continue button is kept in a field, unlike home, so the panel can reach it after
        // being copied.
        panel.continueBtn = Button(panel, panel.gameObject, "continue", "ContinueBtnClicked");
        return panel;
    }

    static LoseScreen LoseScreen()
    {
        var panel = Panel<LoseScreen>("LoseScreen");
        Label(panel.gameObject, "title", "Day failed");
        Button(panel, panel.gameObject, "home", "HomeBtnClicked");
        Button(panel, panel.gameObject, "replay", "ReplayBtnClicked");
        return panel;
    }

    static T Panel<T>(string name) where T : BasePanel
    {
        // The root is marked as a prefab before its behaviour is added, so the template never gets
        // Start; only the copies that GameNavigationController places under UI Root are started.
        return Engine.Prefab(new GameObject(name)).AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        // The parent is set first; an inactive child hides all its descendants, since
        // activeInHierarchy checks every ancestor.
        child.SetActive(active);
        return child;
    }

    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Child(parent, name, active).AddComponent<T>();
    }

    static UILabel Label(GameObject parent, string name, string text = "", bool active = true)
    {
        UILabel label = Add<UILabel>(parent, name, active);
        label.text = text;
        return label;
    }

    static GameObject Button(MonoBehaviour panel, GameObject parent, string name, string method)
    {
        TapTarget button = Add<TapTarget>(parent, name);
        button.target = panel;
        button.method = method;
        // Tap reads this collider's enabled flag, so every button needs one; the hidden "hand"
        // child is what Show lists once the panel activates it.
        button.gameObject.AddComponent<Collider>();
        Child(button.gameObject, "hand", false);
        return button.gameObject;
    }

    static Texture Picture(string id)
    {
        // Here Resources.Load gives a blank texture named after the id, so Show prints ids such as
        // "5" for pictures.
        return Resources.Load<Texture>("items/" + id);
    }

    #endregion BUILD

    #region PLAY

    public static BasePanel Open
    {
        // The live copy shown on screen, not the prefab in panels.
        get { return GameNavigationController.Instance.currentPanel; }
    }

    /// <summary>
    /// Taps the open panel's button of that name; only an active button whose collider is enabled
    /// takes it.
    /// </summary>
    public static bool Tap(string name)
    {
        // Descendants is depth-first, so when two buttons share a name the first in tree order
        // wins; a button under any inactive ancestor cannot be tapped.
        TapTarget button = Descendants(Open.transform).Select(t => t.GetComponent<TapTarget>())
            .FirstOrDefault(b => b != null && b.name == name && b.gameObject.activeInHierarchy && b.GetComponent<Collider>().enabled);
        if (button == null)
        {
            return false;
        }
        MethodInfo method = button.target.GetType().GetMethod(button.method);
        // Parameterless methods get no arguments; others get the button, so IngredientsItemClicked
        // learns which id, say "5", was tapped.
        object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { button.gameObject };
        // DoNotWrapExceptions lets an exception thrown by the panel surface as itself rather than
        // inside a TargetInvocationException.
        method.Invoke(button.target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        return true;
    }

    /// <summary>What the screen shows: the open panel, its visible labels and the current order.</summary>
    public static string Show()
    {
        BasePanel panel = Open;
        // Only children active in the whole hierarchy count; labels with empty text are dropped
        // from the labels line.
        var visible = Descendants(panel.transform).Where(t => t.gameObject.activeInHierarchy).ToList();
        var lines = new List<string>
        {
            "screen: " + panel.name,
            "labels: " + string.Join(" | ", visible.Select(t => t.GetComponent<UILabel>()).Where(l => l != null && l.text != "").Select(l => l.text))
        };
        var game = panel as GameplayCareerMode;
        // The active burger set is the current order; on other panels, or when no set is active,
        // the order lines are skipped.
        GameObject set = game == null ? null : game.burgerSets.FirstOrDefault(s => s.activeSelf);
        if (set != null)
        {
            // The two 1s stand for the bread picture around the fillings, in the order the set
            // holds them.
            lines.Add("order: 1 " + Pictures(set.transform.Find("sandwich")) + " 1 + " + Pictures(set.transform.Find("adons")));
            lines.Add("served: " + Pictures(game.burger.transform) + " + " + Pictures(game.adonsParent.transform));
            // Each visible hand is reported by its button's name, the id to tap next.
            lines.Add("hand: " + string.Join(" ", visible.Where(t => t.name == "hand").Select(t => t.parent.name)));
            // fillAmount runs from 0 to 1 and is printed as a percentage, so 0.42 shows as 42%.
            lines.Add("clock: " + Math.Round(game.clockFiller.fillAmount * 100) + "%");
        }
        var newItem = panel as NewItem;
        if (newItem != null)
        {
            lines.Add("picture: " + newItem.unlockedItem.mainTexture.name);
        }
        return string.Join(Environment.NewLine, lines);
    }

    static string Pictures(Transform parent)
    {
        // Texture names of each child in child order, joined by spaces.
        return string.Join(" ", Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetComponent<UITexture>().mainTexture.name));
    }

    static IEnumerable<Transform> Descendants(Transform parent)
    {
        // Pre-order: each child comes before its own descendants, and the recursion runs lazily as
        // the sequence is read.
        return Enumerable.Range(0, parent.childCount).SelectMany(i => new[] { parent.GetChild(i) }.Concat(Descendants(parent.GetChild(i))));
    }

    #endregion PLAY
}
