/*
 * Turns a roll from 0 to 99 and the player's level into one of five rewards. Each reward is either
 * booster items or PP money, plus a flag saying whether a video must be watched first. The
 * branches test thresholds from the lowest up, so each roll lands in exactly one bucket: 0–49,
 * 50–59, 60–79, 80–94 and 95–99. For a uniform roll these are 50, 10, 20, 15 and 5 percent.
 */
using System;

/// <summary>
/// 報酬の情報
/// </summary>
public class TreasureBoxReward
{
    /// <summary>
    /// 動画を見るのか？
    /// </summary>
    /// <value>動画を見るのか</value>
    public bool IsVideoRequired{ get; private set; }
    
    /// <summary>
    /// アイテムの量
    /// </summary>
    /// <value>アイテムの量</value>
    public int AmountOfItem { get; private set; }
     
    /// <summary>
    /// 通貨
    /// </summary>
    /// <value>通貨</value>
    public int Pp { get; private set; }

    /// <summary>
    /// 画面に表示されるメッセージ
    /// </summary>
    /// <value>画面に表示されるメッセージ</value>
    public string message { get; private set; }

    /// <summary>
    /// アイテムのスプライト名
    /// </summary>
    /// <value>アイテムのスプライト名</value>
    public string spriteName { get; private set; }

    /// <summary>
    /// 報酬のインスタンスを初期化
    /// </summary>
    /// <param name="randomValue">ランダム値</param>
    /// <param name="level">PP報酬を取得失うためにLevel値が必要です</param>
    public TreasureBoxReward(int randomValue, int level)
    {
        var itemName = Localization.Get("AITEM_DIALOG_BOOSTER");

        if (randomValue < 50)
        {
            this.IsVideoRequired = false;
            this.AmountOfItem = 0;
            // Small PP grows with half the level, rounded up. Level 7 gives ceil(3.5) + 5 = 9 PP
            // and the message "9PP".
            this.Pp= (int)Math.Ceiling(level * 0.5) + 5;
            this.message =Pp +"PP";
            this.spriteName = "item_pp_few";
        }
        else if (randomValue < 60)
        {
            this.IsVideoRequired = false;
            this.AmountOfItem = 1;
            this.Pp = 0;
            // The message joins the localized booster name, "x" and the count, giving the name
            // followed by "x1".
            this.message =itemName+ "x"+ AmountOfItem;
            this.spriteName = "item_supagro_one";
        }
        else if (randomValue < 80)
        {
            this.IsVideoRequired = true;
            this.AmountOfItem = 1;
            this.Pp = 0;
            this.message =itemName+ "x"+ AmountOfItem;
            this.spriteName = "item_supagro_one";
        }
        else if (randomValue < 95)
        {
            this.IsVideoRequired = true;
            this.AmountOfItem = 0;
            // Large PP grows four times as fast per level as small PP, with no rounding: level 7
            // gives 7 * 2 + 20 = 34 PP.
            this.Pp = level * 2 + 20;
            this.message = Pp + "PP";
            this.spriteName = "item_pp_much";
        }
        else
        {
            this.IsVideoRequired = true;
            this.AmountOfItem = 3;
            this.Pp = 0;
            this.message =itemName+ "x"+ AmountOfItem;
            this.spriteName = "item_supagro_three";
        }
    }
}
