/// <summary>
/// Evolution check input for a tortoise: the base class level plus ball, tower and litterbox ids,
/// all set at construction.
/// </summary>
public class TortoiseEvolutionRequirements : EvolutionRequirements
{
	private string _ball;
	private string _tower;
	private string _litterbox;

	public TortoiseEvolutionRequirements(int level, string ball, string tower, string litterbox) : base(level)
	{
		_ball = ball;
		_tower = tower;
		_litterbox = litterbox;
	}

	public string ball { get { return _ball; } }
	public string tower { get { return _tower; } }
	public string litterbox { get { return _litterbox; } }
}
