using UnityEngine;

/// <summary>
/// The screen the game is on, and the GUI routine GUIManager runs for it each GUI frame.
/// </summary>
public static class GameStates
{
    public static GAME_STATE currentState;
    public static CurrentState _currentState;

    /// <summary>
    /// Only the title page draws through GUIManager; every other state has no GUI routine.
    /// </summary>
    public static void SetCurrentStateTO(GAME_STATE state)
    {
        currentState = state;
        switch (state)
        {
            case GAME_STATE.TITLE_PAGE:
                _currentState = TitlePageHandler.Instance.UpdateUIScene;
                break;
            default:
                _currentState = null;
                break;
        }
    }
}
