/*
 * After a run of level-up dialogs ends, tells the player about a newly unlocked field and about a
 * new evolution. Awake subscribes to the level-up dialog manager and loads all field metadata into
 * a static array used by the unlock check. For an evolution of a new character, it queues a
 * message whose closing opens that character's detail screen.
 */
using System;

using UnityEngine;

public class LevelUpEvents : MonoBehaviour {
#pragma warning disable 649
	[SerializeField]
	public LevelUpDialogManager levelUpDialogManager;
#pragma warning restore 649
	
	/// <summary>
	/// Static, so all instances share the array from the latest Awake.
	/// </summary>
	public static FieldMetadata[] fieldMetadatas;
	
	static bool isInTutorial
	{
		get { return DataFinder.Cached<ITutorialData>().progress < 100; }
	}

	void Awake()
	{
		levelUpDialogManager.allDialogsClosed += AllLevelUpDialogsClosed;
		fieldMetadatas = FieldMetadata.GetAllFieldMetadataFiles();
	}

	void AllLevelUpDialogsClosed(object sender, AllLevelUpDialogsClosedEventArgs e)
	{
		TryEarnFlowerFood(() => {
			if (FindNewUnlockedField()) {
				var messageDialog = DialogManager.finder.cached.ShowDialog<MessageDialog>();
				messageDialog.text = Localization.Get("NEW_FIELD_ADDED");
			}
			// Needs both an evolution message and a character flagged as new.
			if (e.lastModal.messageType == LevelUpMessageType.Evolution && CharacterManager.finder.cached.isCurrentCharacterNew) {
				DialogManager.finder.cached.QueueDialog<MessageDialog>(null, dialog => {
					dialog.text = Localization.Get("NEW_EVOLUTION_ADDED");
					dialog.dialog.closed += OnMessageDialogClosed;
				});
			}
		});
	}
	
	bool FindNewUnlockedField()
	{
		foreach (var metadata in fieldMetadatas) {
			// Stops at the first field whose unlock check passes.
			if(metadata.equalUnlockLevel()) {
				return true;
			}
		}
		return false;
	}

	void TryEarnFlowerFood(Action completionHandler)
	{
		// Runs the handler at once.
		completionHandler();
	}

	void ShowCharacterDetail()
	{
		var state = ScreenManager.finder.cached.GoTo("CharacterDetail");
		var view = state.screen.GetComponent<CharacterDetailView>();
		view.Show(CharacterManager.finder.cached.current);
	}
	
	void OnMessageDialogClosed(object sender, EventArgs e)
	{
		ShowCharacterDetail();
	}
}
