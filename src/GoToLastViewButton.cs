using UnityEngine;

public class GoToLastViewButton : MonoBehaviour
{
    /// <summary>
    /// Navigates back to the view this one was entered from.
    /// </summary>
    void OnClick()
    {
        ScreenManager.finder.cached.GoToLastView();
    }
}
