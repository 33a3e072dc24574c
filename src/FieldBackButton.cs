/*
 * Switches its StateManager between "Locked" and "Unlocked", and sends the player back to the cage
 * screen.
 */
using UnityEngine;

public class FieldBackButton : MonoBehaviour
{
    private StateManager _stateManager;
    
    public void Lock()
    {
        _stateManager.ChangeState("Locked");
    }
    
    public void Unlock()
    {
        _stateManager.ChangeState("Unlocked");
    }
    
    public void BackToCage()
    {
        ScreenManager.finder.cached.GoToCage();
    }
    
    private void Awake()
    {
        _stateManager = GetComponent<StateManager>();
    }
}
