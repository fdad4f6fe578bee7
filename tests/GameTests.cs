/*
 * Plays the sandwich game through its scene. Each test builds the scene anew, sends console output
 * to a buffer so the game's ad, sound and URL lines can be checked, taps buttons by name and moves
 * time forward with Engine.Step. Shown, Order and Serve all read the "key: value" lines that
 * Scene.Show returns. WinDay and OpenWinPanel reach later states, WinDay by playing and
 * OpenWinPanel by setting GameManager fields and pushing the win panel. Parallel runs are off
 * because Console.SetOut and the singletons are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh scene from the start program's scene code: taps on the open panel,
/// the engine's frame step for time, and what the screen shows and the stand-ins report.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Gathers every console line written during a test; Reported drains it.
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Kept so Dispose can put back the writer that was active before the test.
    /// </summary>
    private readonly TextWriter console = Console.Out;

    public GameTests()
    {
        // Redirects before the scene is built, so lines written at start-up, such as those
        // StartOpensMainMenu checks, are captured.
        Console.SetOut(output);
        Scene.Build();
        // Step(0) adds no time; tests call it after each change so the scene handles it before its
        // text is read.
        Engine.Step(0);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static GameManager Game
    {
        // The same instance is read and written by every test, which lets tests set its fields
        // directly.
        get { return Singleton<GameManager>.Instance; }
    }

    /// <summary>What the stand-ins reported since the last call.</summary>
    string Reported()
    {
        string reported = output.ToString();
        // Clearing the buffer means the next call returns only newer lines, so tests call
        // Reported() first to discard earlier output.
        output.GetStringBuilder().Clear();
        return reported;
    }

    static string Shown(string key)
    {
        // Returns the text after the first line that starts with key and a colon. For "labels: Day
        // 1 | Goal: 3" and key "labels" it returns "Day  1 | Goal: 3". It returns null if no line
        // matches.
        string line = Scene.Show().Split(Environment.NewLine).FirstOrDefault(l => l.StartsWith(key + ":"));
        return line == null ? null : line.Substring(key.Length + 1).Trim();
    }

    static void Tap(string name)
    {
        // A missing button fails the test, so tests that expect no button call Scene.Tap directly.
        Assert.True(Scene.Tap(name), "no button to tap: " + name);
        Engine.Step(0);
    }

    static string[] Order()
    {
        // Splits on '+' and then on spaces, so "1 2 + 11" gives ids 1, 2 and 11 in order. It
        // throws when no order is shown, because Shown returns null.
        return Shown("order").Split('+').SelectMany(part => part.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
    }

    static void Serve()
    {
        foreach (string id in Order())
        {
            Tap(id);
        }
    }

    /// <summary>Serves the goal on the day just opened, up to the win panel.</summary>
    static void WinDay()
    {
        // The first order appears two seconds after the day opens.
        Engine.Step(2f);
        // Reads the goal from GameManager, so the loop follows a raised goal.
        for (int i = 0; i < Game.CareerModeTarget; i++)
        {
            Serve();
            // The next order comes one second after a serve.
            Engine.Step(1f);
        }
        // The win panel opens 2.5 seconds after the goal is met: the screen still shows CareerMode
        // at 2.4 seconds and WinScreen by 2.5.
        Engine.Step(2.5f);
        Assert.Equal("WinScreen", Shown("screen"));
    }

    static void OpenWinPanel(int daysPlayed)
    {
        // The win panel works out difficulty, unlocks and goal from this count. Tests pass the day
        // just won minus one.
        Game.TotalDaysCount = daysPlayed;
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WinScreen);
        Engine.Step(0);
    }

    #region JOBS

    [Fact]
    public void StartOpensMainMenu()
    {
        Assert.Equal("MainMenu", Shown("screen"));
        string reported = Reported();
        Assert.Contains("[ad] LogScreen MainMenu_SandwichShop", reported);
        Assert.Contains("[ad] HideCrossPromoBanner", reported);
        Assert.Contains("[sound] Background (loop)", reported);
    }

    [Fact]
    public void PlayOpensGameplayOrThePendingUnlock()
    {
        Tap("play");
        Assert.Contains("[sound] ButtonClick", Reported());
        Assert.Equal("CareerMode", Shown("screen"));

        // Sets a pending unlock and returns to the menu, so the next play must open the unlock
        // panel first.
        Game.isNewItemUnlocked = true;
        Game.UnlockItemIndex = 1;
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
        Engine.Step(0);
        Tap("play");
        Assert.Equal("ItemUnlocked", Shown("screen"));
    }

    [Fact]
    public void RateUsAndMoreFunOpenTheStore()
    {
        // Drops start-up output so only the four lines from the taps remain.
        Reported();
        Tap("rate");
        Tap("more");
        Assert.Equal(new[] { "[sound] ButtonClick", "[url] market://details?id=com.examplestudio.sandwichshop", "[sound] ButtonClick", "[url] market://search?q=pub:Example+Studio" },
            Reported().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void DayShowsGoalThenAnOrderOfUnlockedItemsWithHint()
    {
        Tap("play");
        Assert.Equal("Day  1 | Goal: 3 | 0/3", Shown("labels"));
        // At 1.9 seconds no order is shown; after 0.2 more the first order is there.
        Engine.Step(1.9f);
        Assert.Null(Shown("order"));
        Engine.Step(0.2f);
        string[] order = Order();
        Assert.Equal(4, order.Length);
        // Day 1 orders use only ids 1, 2, 3 and 11; ids 4 and 12 have no button yet.
        Assert.All(order, id => Assert.Contains(id, new[] { "1", "2", "3", "11" }));
        Assert.Equal("1", Shown("hand"));
        Assert.False(Scene.Tap("4"));
        Assert.False(Scene.Tap("12"));
    }

    [Fact]
    public void ServingAnOrderStacksItScoresAndBringsTheNextAfterASecond()
    {
        Tap("play");
        Engine.Step(2f);
        string order = Shown("order");
        Serve();
        Assert.Equal(order, Shown("served"));
        Assert.Contains("[sound] Coins", Reported());
        Assert.Contains("1/3", Shown("labels"));
        // While the served stack is shown, the ingredient buttons do not respond until the next
        // order arrives.
        Assert.False(Scene.Tap("1"));
        Engine.Step(1f);
        Assert.Equal("+", Shown("served"));
        // The new order's timer starts full.
        Assert.Equal("100%", Shown("clock"));
        Assert.True(Scene.Tap("1"));
    }

    [Fact]
    public void WrongIngredientClearsTheOrdersProgress()
    {
        Tap("play");
        Engine.Step(2f);
        // A wrong first tap only plays a sound. A wrong tap after 1 is stacked sends the stack to
        // the trash, which is cleared within 0.3 seconds.
        Tap("2");
        Assert.Contains("[sound] WrongOption", Reported());
        Tap("1");
        Tap("1");
        Assert.Contains("[sound] Trash", Reported());
        Engine.Step(0.3f);
        Assert.Equal("+", Shown("served"));
        Serve();
        Assert.Contains("1/3", Shown("labels"));
    }

    [Fact]
    public void ReachingTheGoalWinsTheDay()
    {
        Tap("play");
        Engine.Step(2f);
        // Three serves meet day 1's goal of 3.
        for (int i = 0; i < 3; i++)
        {
            Serve();
            Engine.Step(1f);
        }
        Assert.Contains("Impressive", Shown("labels"));
        Engine.Step(2.4f);
        Assert.Equal("CareerMode", Shown("screen"));
        Engine.Step(0.1f);
        Assert.Equal("WinScreen", Shown("screen"));
    }

    [Fact]
    public void FirstOrderTimesOutAfterAboutTwentySeconds()
    {
        Tap("play");
        // The order appears at 2 seconds and runs out between 21.9 and 22.2 seconds after the day
        // opens.
        Engine.Step(2f + 19.9f);
        Assert.DoesNotContain("Oops..", Shown("labels"));
        Engine.Step(0.3f);
        Assert.Contains("Oops..", Shown("labels"));
        string reported = Reported();
        // The running-out loop must start exactly once, not once per frame.
        Assert.Single(reported.Split(Environment.NewLine), l => l == "[sound] RunningOutOfTime (loop)");
        Assert.Contains("[sound] Timeout", reported);
        Assert.Contains("[sound stop] RunningOutOfTime", reported);
        Engine.Step(2.5f);
        Assert.Equal("LoseScreen", Shown("screen"));
    }

    [Fact]
    public void WinPanelAdvancesTheDayAndShowsDaysToTheNextUnlock()
    {
        Tap("play");
        WinDay();
        // After day 1 one more win is needed before the next item unlocks.
        Assert.Equal("Good job! | Days to the next item: | 1", Shown("labels"));
        Assert.Contains("[ad] ShowInterstitialAd True", Reported());
        Tap("home");
        Assert.Equal("MainMenu", Shown("screen"));
        Tap("play");
        Assert.Equal("Day  2 | Goal: 3 | 0/3", Shown("labels"));
    }

    [Fact]
    public void UnlockedItemIsShownOnceThenPlayable()
    {
        Tap("play");
        WinDay();
        // Continue opens the next day directly.
        Tap("continue");
        WinDay();
        Assert.Equal("Good job!", Shown("labels"));
        Tap("continue");
        // After day 2 the continue button opens the unlock panel for Tomato, id 4.
        Assert.Equal("New item unlocked! | Tomato", Shown("labels"));
        Assert.Equal("4", Shown("picture"));
        Tap("continue");
        Assert.Equal("CareerMode", Shown("screen"));
        Assert.True(Scene.Tap("4"));
        // Lets the order time out so the lose panel offers home; playing again goes straight to
        // gameplay, so the unlock is shown only once.
        Engine.Step(30f);
        Tap("home");
        Tap("play");
        Assert.Equal("CareerMode", Shown("screen"));
    }

    [Fact]
    public void LosePanelReplaysTheSameDayOrGoesHome()
    {
        Tap("play");
        // 25 seconds is past the first order's timeout.
        Engine.Step(25f);
        Assert.Contains("[ad] LogScreen Lose_SandwichShop", Reported());
        Tap("replay");
        Assert.Equal("Day  1 | Goal: 3 | 0/3", Shown("labels"));
        Engine.Step(25f);
        Tap("home");
        Assert.Equal("MainMenu", Shown("screen"));
    }

    [Fact]
    public void NavigationKeepsAStackAndOpensFreshPanels()
    {
        GameNavigationController navigation = GameNavigationController.Instance;
        navigation.PushPanel(GameNavigationController.GameState.CareerMode);
        BasePanel first = Scene.Open;
        navigation.PushPanel(GameNavigationController.GameState.LoseScreen);
        // First now converts to false, which for a Unity object means it was destroyed when the
        // new panel was pushed.
        Assert.False(first);
        navigation.PopMenuToState(GameNavigationController.GameState.CareerMode);
        Engine.Step(0);
        // Popping back builds a new CareerMode panel instead of reusing the old one.
        Assert.NotSame(first, Scene.Open);
        Assert.Contains("[ad] LogScreen CareerMode_SandwichShop", Reported());
        navigation.PopMenuToState(GameNavigationController.GameState.MainMenu);
        // Thirty seconds on the menu with no timeout shows that no gameplay timer survives the
        // pop.
        Engine.Step(30f);
        Assert.Equal("MainMenu", Shown("screen"));
        Assert.DoesNotContain("Timeout", Reported());
        // Popping to a state that is not on the stack leaves the menu as it is.
        navigation.PopMenuToState(GameNavigationController.GameState.WinScreen);
        navigation.PopMenuToState(GameNavigationController.GameState.MainMenu);
        Assert.Equal("MainMenu", Shown("screen"));
    }

    #endregion JOBS

    #region RULES

    [Fact]
    public void DifficultyFollowsTheDayThresholds()
    {
        var expected = new[]
        {
            (3, GameManager.DifficultyLevel.Training), (4, GameManager.DifficultyLevel.BeginnerLevel),
            (8, GameManager.DifficultyLevel.BeginnerLevel), (9, GameManager.DifficultyLevel.MidLevel),
            (15, GameManager.DifficultyLevel.MidLevel), (16, GameManager.DifficultyLevel.AdvancedLevel)
        };
        foreach ((int day, GameManager.DifficultyLevel level) in expected)
        {
            // Difficulty is checked on both sides of each threshold; day 4 means three days played
            // and gives BeginnerLevel.
            OpenWinPanel(day - 1);
            Assert.Equal(level, Game.currDifficultyLevel);
        }
    }

    [Fact]
    public void ItemsUnlockOnTheirExactDayOnly()
    {
        Game.UnlockItemIndex = 1;
        // With index 1, four days played does not unlock id 12 but three days does, and the index
        // then moves to 2.
        OpenWinPanel(4);
        Assert.False(Game.isNewItemUnlocked);
        Assert.True(Game.sandwich_adonsList["12"].isLocked);
        OpenWinPanel(3);
        Assert.True(Game.isNewItemUnlocked);
        Assert.False(Game.sandwich_adonsList["12"].isLocked);
        Assert.Equal(2, Game.UnlockItemIndex);
    }

    [Fact]
    public void WinAfterTheLastUnlockHidesDaysLeftAndContinues()
    {
        // An index equal to the array length means no unlocks are left.
        Game.UnlockItemIndex = Game.numOfDaysToUnlockItems.Length;
        OpenWinPanel(40);
        Assert.Equal("Good job!", Shown("labels"));
        Tap("continue");
        Assert.Equal("CareerMode", Shown("screen"));
    }

    [Fact]
    public void GoalRisesEveryFiveDays()
    {
        // Three days played keeps the goal at 3; four days played raises the next day's goal to 4.
        OpenWinPanel(3);
        Assert.Equal(3, Game.CareerModeTarget);
        OpenWinPanel(4);
        Tap("continue");
        Assert.Contains("Goal: 4", Shown("labels"));
    }

    [Fact]
    public void WrongExtraClearsProgressWhileTheTimerRuns()
    {
        Tap("play");
        Engine.Step(2f);
        // The second 11 trashes the stack. After 1.05 seconds the stack is cleared and the clock
        // reads 95%, so the order timer kept running through the trash.
        Tap("11");
        Tap("1");
        Tap("11");
        Assert.Contains("[sound] Trash", Reported());
        Engine.Step(1.05f);
        Assert.Equal("+", Shown("served"));
        Assert.Equal("95%", Shown("clock"));
    }

    #endregion RULES
}
