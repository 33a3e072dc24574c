/// <summary>
/// A state that acts on a character. The AI sets the character before the state is first entered.
/// </summary>
public interface ICharacterState : IState
{
    ICharacter character { get; set; }
}
