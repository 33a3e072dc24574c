/// <summary>
/// Evolution check input for a rabbit: the base class level plus basket, tower and ornament ids,
/// all set at construction.
/// </summary>
public class RabbitEvolutionRequirements : EvolutionRequirements
{
	private string _basket;
	private string _tower;
	private string _ornament;

	public RabbitEvolutionRequirements(int level, string basket, string tower, string ornament) : base(level)
	{
		_basket = basket;
		_tower = tower;
		_ornament = ornament;
	}

	public string basket { get { return _basket; } }
	public string tower { get { return _tower; } }
	public string ornament { get { return _ornament; } }
}
