/*
 * Tutorial phase 90. On entry it makes sure the Home screen is showing, runs the login bonus
 * check, and moves to phase 100 on the next frame. On exit it stamps both the ornament fix time
 * and the treasure box open time with the current UTC time, saves, and hides the treasure box. As
 * a result, the box's wait interval counts from the end of this phase.
 */
using System;
using System.Collections;
using UnityEngine;

public class TutorialCheckLoginBonusPhase : MonoBehaviour, IState, ITutorialPhase
{
    private EventScheduler _scheduler;

    public int order{get {return 90;}}

    /// <summary>
    /// ScreenManagerのキャッシュ
    /// </summary>
    private static ScreenManager screenManager { get { return ScreenManager.finder.cached; } }

    /// <summary>
    /// IOrnamentDataのキャッシュ
    /// </summary>
    /// <value>IOrnamentDataのキャッシュ</value>
    private IOrnamentData ornamentFixedData { get { return DataFinder.Cached<IOrnamentData>(); } }

    /// <summary>
    /// ITreasureBoxDataのキャッシュ
    /// </summary>
    /// <value>ITreasureBoxDataのキャッシュ</value>
    private ITreasureBoxData treasureBoxData { get { return DataFinder.Cached<ITreasureBoxData>(); } }

    /// <summary>
    /// 状態に入る
    /// </summary>
    /// <param name="parameters">パラメーター</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Home")
        {
            screenManager.GoTo("Home");
        }

        LoginBonusManager.finder.cached.CheckLoginBonus();

        // Awake points the scheduler's clock at Time.frameCount, so this delay of 1 counts one
        // frame, not one second. 100 matches TutorialCompletePhase's order.
        _scheduler.ScheduleEvent
            (
                () =>
                {
                    TutorialManager.finder.cached.GoToPhase(100);
                }, 1f
            );
    }

    /// <summary>
    /// 状態から出る
    /// </summary>
    public void OnExit()
    {
        ornamentFixedData.lastFixedAt = DateTime.UtcNow;
        treasureBoxData.lastOpenedAt = DateTime.UtcNow;
        SaveManager.finder.cached.Save();
        TreasureBox.finder.cached.Hide();
    }

    /// <summary>
    /// アウェイク
    /// </summary>
    private void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
        _scheduler.time = () => { return Time.frameCount;};
    }
}
