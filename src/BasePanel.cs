using UnityEngine;

/// <summary>
/// Base of every screen that GameNavigationController opens for a GameState.
/// </summary>
public class BasePanel : MonoBehaviour
{
}
