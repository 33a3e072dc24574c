/*
 * Handles the carrot dialog manager's all-closed event by chaining a message dialog and then the
 * carrot detail screen. The tutorial counts as running while its progress is below 100.
 */
using UnityEngine;
using System;

public class FoundCarrotEvents : MonoBehaviour
{
    public CarrotDialogManager carrotDialogManager;

    /// <summary>
    /// Kept between events because OnMessageDialogClosed receives no carrot of its own.
    /// </summary>
    private FieldItemMetadata _metadata;

	private static bool isInTutorial
	{
		// For example, progress 99 still counts as the tutorial, while 100 or more does not.
		get { return DataFinder.Cached<ITutorialData>().progress < 100; }
	}

    private void Awake()
    {
        carrotDialogManager.allDialogsClosed += AllCarrotDialogsClosed;
    }

    /// <summary>
    /// Keeps the last dialog's carrot. Only the NewCarrot type past the tutorial shows the message,
    /// and closing that message opens this carrot's detail screen.
    /// </summary>
    private void AllCarrotDialogsClosed(object sender, AllCarrotDialogsClosedEventArgs e)
    {
        _metadata = e.lastModal.fieldItemMetadata;
        TryEarnFlowerFood(() =>
        {
            if (!isInTutorial && e.lastModal.messageType == CarrotFoundMessageType.NewCarrot)
            {
                var dialog = DialogManager.finder.cached.ShowDialog<MessageDialog>();
                dialog.text = Localization.Get("NEW_CARROT");
                dialog.dialog.closed += OnMessageDialogClosed;
            }
        });
    }

    private void TryEarnFlowerFood(Action completionHandler)
    {
        // Runs the handler at once and synchronously.
        completionHandler();
    }

    private void ShowCarrotDetail()
    {
        var screenState = ScreenManager.finder.cached.GoTo("CarrotDetail");

        var view = screenState.screen.GetComponent<CarrotDetailView>();
        // Shows the carrot stored at the last all-closed event; a newer event replaces it first.
        view.Show(_metadata);
    }

    private void OnMessageDialogClosed(object sender, EventArgs e)
    {
        ShowCarrotDetail();
    }
}
