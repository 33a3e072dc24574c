/*
 * Names TortoiseAI as the sub-character AI class for rabbit settings.
 */
using UnityEngine;

public class RabbitSubCharacterSettings : SubCharacterSettings
{
	public override string subCharacterAIClassName { get { return "TortoiseAI"; } }
}
