/*
 * Keeps the metadata and message type it was shown with, so closed handlers, such as those reading
 * AllCarrotDialogsClosedEventArgs.lastModal, can tell which carrot it was.
 */
using System;
using UnityEngine;

/// <summary>
/// Shows a carrot the player has found; CarrotDialogManager opens it.
/// </summary>
public class CarrotDialog : Dialog
{
	public UISprite carrotSprite;
	public UILabel nameLabel;

	private FieldItemMetadata _fieldItemMetadata;
	private CarrotFoundMessageType _messageType;
	/// <summary>
	/// Passed by ref to AssignDefaultFieldItemSprite, which may replace it.
	/// </summary>
	private Action _cleanSprite;

	public FieldItemMetadata fieldItemMetadata
	{
		get { return _fieldItemMetadata; }
	}

	public CarrotFoundMessageType messageType
	{
		get { return _messageType; }
	}

	public void Show(FieldItemMetadata metadata, CarrotFoundMessageType messageType)
	{
		_fieldItemMetadata = metadata;
		_messageType = messageType;
		Atlases.AssignDefaultFieldItemSprite(carrotSprite, metadata.id, false, ref _cleanSprite);
		nameLabel.text = Localization.Get(metadata.displayNameLocalizationKey);
	}
}
