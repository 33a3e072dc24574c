using System.Collections;
using UnityEngine;

/// <summary>
/// Tutorial phase 100, the last one. It only makes sure the Home screen is showing, and leaving it
/// needs no cleanup.
/// </summary>
public class TutorialCompletePhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 100;}}

    /// <summary>
    /// ScreenManagerのキャッシュ
    /// </summary>
    private static ScreenManager screenManager { get { return ScreenManager.finder.cached; } }

    /// <summary>
    /// 状態に入る
    /// </summary>
    /// <param name="parameters">状態のパラメータ</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Home")
        {
            screenManager.GoTo("Home");
        }
    }

    /// <summary>
    /// 状態から出る
    /// </summary>
    public void OnExit()
    {
    }
}
