using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a stack of game states and shows a fresh copy of the top state's panel, destroying the
/// one it replaces.
/// </summary>
public class GameNavigationController : MonoBehaviour
{
    public enum GameState
    {
        MainMenu,
        CareerMode,
        ItemUnlocked,
        WinScreen,
        LoseScreen
    }

    public static GameNavigationController Instance;

    #region PUBLIC_VARIABLES

    /// <summary>
    /// One panel prefab per GameState, in the enum's order.
    /// </summary>
    public BasePanel[] panels;

    public BasePanel currentPanel;

    #endregion PUBLIC_VARIABLES

    private readonly Stack<GameState> states = new Stack<GameState>();

    #region METHOD_REGION

    void Start()
    {
        Instance = this;
        PushPanel(GameState.MainMenu);
    }

    public void PushPanel(GameState state)
    {
        states.Push(state);
        ShowTopPanel();
    }

    /// <summary>
    /// Pops states until the given one is on top; when it is not on the stack, it becomes the
    /// only one.
    /// </summary>
    public void PopMenuToState(GameState state)
    {
        while (states.Count > 0 && states.Peek() != state)
        {
            states.Pop();
        }
        if (states.Count == 0)
        {
            states.Push(state);
        }
        ShowTopPanel();
    }

    void ShowTopPanel()
    {
        if (currentPanel)
        {
            Destroy(currentPanel.gameObject);
        }
        currentPanel = NGUITools.AddChild(gameObject, panels[(int)states.Peek()].gameObject).GetComponent<BasePanel>();
    }

    #endregion METHOD_REGION
}
