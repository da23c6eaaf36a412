using UnityEngine;

public interface IStateGovernor
{
    void OnRunningState();
    void OnPausedState();
    void OnMenuState();
    void OnEndedState();
    void OnWinState();
}

/// <summary>
/// Calls the method of the current state once a frame.
/// </summary>
public abstract class StateGovernor : MonoBehaviour
{
    public enum states {
        RUNNING,
        PAUSED,
        MENU,
        ENDED,
        WIN
    }

    public states state = states.RUNNING;

    void Update()
    {
        switch (state)
        {
            case states.RUNNING: OnRunningState(); break;
            case states.PAUSED: OnPausedState(); break;
            case states.MENU: OnMenuState(); break;
            case states.ENDED: OnEndedState(); break;
            case states.WIN: OnWinState(); break;
        }
    }

    public abstract void OnRunningState();
    public abstract void OnPausedState();
    public abstract void OnMenuState();
    public abstract void OnEndedState();
    public abstract void OnWinState();
}
