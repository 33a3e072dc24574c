/*
 * Awards login bonuses by comparing the current login with the stored last login, in calendar days
 * shifted back five hours, so a day rolls over at 05:00 UTC. Settings supply each bonus as a map
 * from item id to amount. The amounts are added to countable items, and each granted bonus queues
 * a dialog with formatted text. The streak and total day counts live in login bonus data, which is
 * saved after every check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LoginBonusManager : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<LoginBonusManager> finder = new ComponentFinderWithTag<LoginBonusManager>("LoginBonusManager");

    private LoginBonusDialog _loginBonusDialog;

    /// <summary>
    /// The implicit Unity bool conversion yields false for a null or destroyed dialog.
    /// </summary>
    public bool isDialogShowing { get { return _loginBonusDialog; } }

    private static LoginBonusSettings loginBonusSettings { get { return AppSettingsManager.cachedSettings.loginBonusSettings;} }
    private static DialogManager dialogManager { get { return DialogManager.finder.cached; } }

    private static ICountableItemsData countableItemsData
    {
        get
        {
            return DataFinder.Cached<ICountableItemsData>();
        }
    }

    private ILoginBonusData loginBonusData
    {
        get
        {
            return DataFinder.Cached<ILoginBonusData>();
        }
    }

    /// <summary>
    /// Grants absence, streak and cumulative bonuses, each queuing its own dialog. Returns true
    /// only if something was granted. Every login is stamped and saved.
    /// </summary>
    public bool CheckLoginBonus()
    {
        var now = DateTime.UtcNow;
        int daysFromLastLogin;
        if (this.loginBonusData.lastUpdatedAt != null) {
            var offset = TimeSpan.FromHours(5);
            // Both times are shifted back five hours before the time of day is dropped. For
            // example, a last login at 04:30 UTC and now at 06:00 UTC on the same day gives 1,
            // because 04:30 shifts onto the previous day.
            daysFromLastLogin = Mathf.FloorToInt((float)(ToYearMonthDay(now - offset) - ToYearMonthDay(this.loginBonusData.lastUpdatedAt.Value - offset)).TotalDays);
            Debug.Log(string.Format("{0} days elapsed since last login (actually {1} hours).", daysFromLastLogin, (now - this.loginBonusData.lastUpdatedAt.Value).TotalHours.ToString("F2")), this);
        } else {
            // A first login counts as zero elapsed days.
            daysFromLastLogin = 0;
            Debug.Log("This is first login!", this);
        }

        var bonusReceived = false;
        var absence = loginBonusSettings.GetAbsenceBonus(daysFromLastLogin);
        // The settings decide which gaps pay out; an empty map grants nothing and queues no
        // dialog.
        if(absence.Count > 0)
        {
            ReceiveBonus(absence);
            bonusReceived = true;
            var msg = loginBonusSettings.FormatAbsenceBonus(daysFromLastLogin);
           dialogManager.QueueDialog<LoginBonusDialog>(null, (dialog) => {
               dialog.message.text = msg;
           });
        }

        // The streak grows on the first login or exactly one shifted day later. For example, a
        // streak of 4 becomes 5, and the bonus for 5 is looked up. A same-day login leaves the
        // streak unchanged. A gap of two or more resets it to 0 with no streak bonus on that
        // login, so the next day's login counts as 1.
        if (this.loginBonusData.lastUpdatedAt == null || daysFromLastLogin == 1) {
            ++this.loginBonusData.continuousLoginDays;
            var consecutive = loginBonusSettings.GetConsecutiveBonus(this.loginBonusData.continuousLoginDays);
            if (consecutive.Count > 0)
            {
                ReceiveBonus(consecutive);
                bonusReceived = true;
                var msg = loginBonusSettings.FormatConsecutiveBonus(this.loginBonusData.continuousLoginDays);
                dialogManager.QueueDialog<LoginBonusDialog>(null, (dialog) => {
                    dialog.message.text = msg;
                });
            }
        } else if (daysFromLastLogin >= 2) {
            this.loginBonusData.continuousLoginDays = 0;
        }

        // The total grows on the first login and on any new shifted day, whatever the gap, so a
        // same-day login never grants a cumulative bonus.
        if (this.loginBonusData.lastUpdatedAt == null || daysFromLastLogin >= 1) {
            ++this.loginBonusData.totalLoginDays;
            var cumulative = loginBonusSettings.GetCumulativeBonus(this.loginBonusData.totalLoginDays);
            if (cumulative.Count > 0)
            {
                ReceiveBonus(cumulative);
                bonusReceived = true;
                var msg = loginBonusSettings.FormatCumulativeBonus(this.loginBonusData.totalLoginDays);
               dialogManager.QueueDialog<LoginBonusDialog>(null, (dialog) => {
                   dialog.message.text = msg;
               });
            }
        }

        // Stamped even if nothing was granted, so a later login the same day counts no new day.
        this.loginBonusData.lastUpdatedAt = now;
        SaveManager.finder.cached.Save();

        if (bonusReceived)
        {
            return true;
        }

        return false;
    }

    private static DateTime ToYearMonthDay(DateTime date)
    {
        // Drops the time of day and keeps only the date.
        return new DateTime (date.Year, date.Month, date.Day);
    }

    private void ReceiveBonus(Dictionary<string, int> bonus)
    {
        foreach(KeyValuePair<string, int> entry in bonus)
        {
            // Each key is a countable item id, and its value is the amount to add.
            var item = countableItemsData.GetItem(entry.Key);
            item.Acquire(entry.Value);
        }
    }
}
