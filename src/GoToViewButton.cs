/*
 * On click, asks the cached screen manager to switch to the configured view.
 */
using UnityEngine;

public class GoToViewButton : MonoBehaviour
{
    public string view;

    void OnClick()
    {
        ScreenManager.finder.cached.GoTo(view);
    }
}
