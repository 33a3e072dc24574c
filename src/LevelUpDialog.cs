using UnityEngine;

/// <summary>
/// Shows the character with the level-up or the evolution message, by messageType.
/// </summary>
public class LevelUpDialog : Dialog
{
	public CharacterAnimator hamster;
	public GameObject levelUpMessage;
	public GameObject evolutionMessage;

	private LevelUpMessageType _messageType;

	public LevelUpMessageType messageType
	{
		get { return _messageType; }
		set
		{
			_messageType = value;
			levelUpMessage.SetActive(value == LevelUpMessageType.LevelUp);
			evolutionMessage.SetActive(value == LevelUpMessageType.Evolution);
		}
	}
}
