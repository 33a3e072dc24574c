/*
 * Shows a treasure box once a configured interval has passed since it was last opened, and emits
 * particles from it every two seconds of real time while it is visible. A click plays an open
 * animation, stamps the open time, saves, and rolls a reward. Update checks isWaitOver every frame
 * to reveal the box, so hiding it after an open keeps it hidden until the stored time plus the
 * interval has passed. A reward that needs a video goes through a confirmation dialog and an ad
 * request, and is granted only when the ad closes completed. Any other reward is granted at once.
 */
using UnityEngine;
using System;

/// <summary>
/// 何個ものけの箱
/// </summary>
public class TreasureBox : MonoBehaviour
{
    /// <summary>
    /// TreasureBoxインスタンスファインダ
    /// </summary>
    public static readonly ComponentFinderWithTag<TreasureBox> finder = new ComponentFinderWithTag<TreasureBox>("TreasureBox");

    /// <summary>
    /// 魔法のパーティクル生成機のPrefab
    /// </summary>
    public GameObject particlesGeneratorPrefab;

    /// <summary>
    /// 何個ものけの箱のスプライト
    /// </summary>
    public UISprite treasureBoxSprite;

    /// <summary>
    /// 何個ものけの箱のスプライトアニメーター
    /// </summary>
    public SpriteAnimator spriteAnimator;

    /// <summary>
    /// エベント予定機
    /// </summary>
    private EventScheduler _scheduler;

    /// <summary>
    /// 魔法のパーティクル生成機の領域
    /// </summary>
    private float generationTime = 2.0f;

    /// <summary>
    /// 魔法のパーティクル生成機用のタイマー
    /// </summary>
    private CountDownTimer _countDownTimer;

    /// <summary>
    /// ゲッた報酬
    /// </summary>
    private TreasureBoxReward reward;

    /// <summary>
    /// Ads要求
    /// </summary>
    private UnityAdsRequest request;

    /// <summary>
    /// UnityAdds広告を見たかどうか
    /// </summary>
    /// <value>UnityAdds広告を見たかどうか</value>
    public bool DidShowUnityAds { get; private set; }

    private void Awake()
    {
        DidShowUnityAds = false;
        _scheduler = gameObject.AddComponent<EventScheduler>();
    }

    private void Start()
    {
        // The clock is Time.realtimeSinceStartup, so the particle interval runs on real time and
        // is not slowed or stopped by Time.timeScale.
        _countDownTimer = new CountDownTimer(() => Time.realtimeSinceStartup);
        _countDownTimer.Start(generationTime);
        // A box whose wait is not over starts hidden. Update reveals it on the first frame that
        // isWaitOver turns true.
        if (!isWaitOver)
        {
            Hide();
        }
    }

    private void Update()
    {
        // Restarting the timer on reveal makes the next burst come a full generationTime after the
        // burst that Show spawns itself.
        if (!this.treasureBoxSprite.enabled && isWaitOver)
        {
            Show();
            _countDownTimer.Restart(generationTime);
        }
        // With generationTime at 2.0, a visible box spawns a generator about 2, 4 and 6 seconds
        // after it is shown. A generationTime of 0 turns the timed bursts off entirely.
        if (this.treasureBoxSprite.enabled && generationTime != 0.0f && _countDownTimer.isZero)
        {
            DisplayParticles(transform.position);
            _countDownTimer.Restart(generationTime);
        }
    }

    /// <summary>
    /// 何個ものけの箱をClickすると
    /// </summary>
    public void OnClick()
    {
        // Clicks are ignored while the animator is enabled, so a second click cannot start another
        // open sequence or attach another handler.
        if (spriteAnimator.enabled)
        {
            return;
        }

        spriteAnimator.enabled = true;
        spriteAnimator.PlayAnimation("Open", false, 6);
        // The handler removes itself, so a box shown again and reopened gives one reward; it runs
        // when the open animation finishes.
        EventHandler opened = null;
        opened = (sender, e) =>
        {
            spriteAnimator.AnimationFinished -= opened;
            // The open time is stored and saved before the reward is rolled. isWaitOver then reads
            // false right away, and Update will not reveal the box again until the interval has
            // passed, even if the video is declined.
            DataFinder.Cached<ITreasureBoxData>().lastOpenedAt = DateTime.UtcNow;
            SaveManager.finder.cached.Save();
            reward = CreateTreasureBoxReward();

            if (reward.IsVideoRequired)
            {
                // For a video reward, the dialog appears 0.6 later on the scheduler, and the box
                // is hidden at that same moment. Until then the box stays visible.
                _scheduler.ScheduleEvent(() =>
                {
                    ShowDialogForVideo();
                    Hide();
                },
                0.6f);
            }
            else
            {
                GiveReward();
                Hide();
            }
        };
        spriteAnimator.AnimationFinished += opened;

        // The sound effect is a prefab instance, destroyed once its clip's length has elapsed.
        var obj = (GameObject)Instantiate(Resources.Load("SE/Treasure Sound", typeof(GameObject)));
        Destroy(obj, obj.audio.clip.length);

    }

    /// <summary>
    /// Whether the wait since the box was last opened has passed; true for a box never opened.
    /// </summary>
    private bool isWaitOver
    {
        get
        {
            var lastOpenedAt = DataFinder.Cached<ITreasureBoxData>().lastOpenedAt;
            // Subtracting the two DateTimes gives a TimeSpan, which is compared with the interval
            // setting. For example, with a 4-hour interval, a box opened 3 hours ago gives false,
            // and one opened 4 hours ago or more gives true.
            return !lastOpenedAt.HasValue || DateTime.UtcNow - lastOpenedAt.Value >= AppSettingsManager.cachedSettings.treasureBoxInterval;
        }
    }

    /// <summary>
    /// 何個ものけの箱をみせる
    /// </summary>
    public void Show()
    {
        this.treasureBoxSprite.enabled = true;
        // Show also spawns an immediate burst, so the box appears with particles instead of
        // waiting for the timer.
        DisplayParticles(transform.position);
    }

    /// <summary>
    /// 何個ものけの箱を隠す
    /// </summary>
    public void Hide()
    {
        this.treasureBoxSprite.enabled = false;
    }

    /// <summary>
    /// Adsの動画を見るのかといダイアログを見せる
    /// </summary>
    private void ShowDialogForVideo()
    {
        var dialog = DialogManager.finder.cached.ShowDialog<TreasureBoxDialog>();
        dialog.text = string.Format(Localization.Get("GET_REWARD_WITH_VIDEO"), reward.message);

        // Only an OK close leads to the ad. Any other close ends the sequence with no reward,
        // while the box stays hidden and its open time stays recorded.
        dialog.dialog.closed += (sender, e) =>
        {
            if (dialog.isOK)
            {
                ShowUnityAds();
            }
        };
    }


    /// <summary>
    /// UnityAds広告を見る
    /// </summary>
    private void ShowUnityAds()
    {
        request = UnityAdsRequest.Create();
        request.onClose += OnCloseUnityAds;
        // The flag is public and reads true from the moment the request is made until its close
        // event arrives.
        DidShowUnityAds = true;
    }

    //================================================================================
    // Helpers
    //================================================================================
    private void OnCloseUnityAds(object sender, UnityAdsRequest.CloseEventArgs args)
    {
        // The handler detaches itself first. Only a completed ad grants the reward; an ad closed
        // early gives nothing.
        request.onClose -= OnCloseUnityAds;
        DidShowUnityAds = false;

        if (args.isCompleted)
        {
            GiveReward();
        }
    }

    /// <summary>
    /// 報酬を与える
    /// </summary>
    private void GiveReward()
    {
        var itemDialog= DialogManager.finder.cached.ShowDialog<TreasureItemDialog>();

        // MakePixelPerfect runs after the sprite name changes, so the sprite takes the new image's
        // native size.
        itemDialog.itemSprite.spriteName = reward.spriteName;
        itemDialog.itemSprite.MakePixelPerfect();
        itemDialog.label.text = reward.message;

        var countableItemsData = DataFinder.Cached<ICountableItemsData>();
        // Both grants run for every reward, but each reward sets one of the two amounts to 0. For
        // example, a 9 PP reward adds 0 boosters and 9 money.
        countableItemsData.Booster().Acquire(reward.AmountOfItem);
        countableItemsData.Money().Acquire(reward.Pp);

        SaveManager.finder.cached.Save();
    }

    /// <summary>
    /// 報酬を作る
    /// </summary>
    /// <returns>あて</returns>
    private TreasureBoxReward CreateTreasureBoxReward()
    {
        // Random.Range with int arguments excludes the upper bound, so the roll is 0 to 99 and
        // each bucket's width in TreasureBoxReward equals its percent chance.
        var randomValue=UnityEngine.Random.Range(0, 100);
        var level=DataFinder.Cached<ILevelData>().level;
        return new TreasureBoxReward(randomValue, level);
    }

    /// <summary>
    /// 魔法のパーティクルをみせる
    /// </summary>
    /// <param name="position">魔法のパーティクルの位置</param>
    private void DisplayParticles(Vector3 position)
    {
        var generator = (GameObject)Instantiate(particlesGeneratorPrefab);

        generator.GetComponent<CleaningParticlesGenerator>().isActiveSound = false;

        // The generator is parented to the box, placed at the given position, and given a local
        // scale of one, so it takes on the box's scale rather than keeping its own world scale.
        generator.transform.parent = gameObject.transform;
        generator.transform.position = position;
        generator.transform.localScale = Vector3.one;
    }
}
