/// <summary>
/// A character's AI: owns the state machine that the character states switch.
/// </summary>
public interface ICharacterAI
{
    StateManager stateManager { get; }
}
