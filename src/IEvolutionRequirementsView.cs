/// <summary>
/// Shows what a character needs to evolve into it (the prefab at AssetPathsSettings.evolutionRequirementsView).
/// </summary>
public interface IEvolutionRequirementsView {
	void Show(CharacterMetadata character);
}
