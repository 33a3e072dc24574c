using UnityEngine;

public class LevelUpHelper : MonoBehaviour
{
    /// <summary>
    /// Shows the level-up dialog first, then queues the evolution dialog so it appears after it.
    /// </summary>
    public void ShowLevelUpDialogAndTryEvolve()
    {
        var character = CharacterManager.finder.cached;
        var levelUpDialogManager = LevelUpDialogManager.finder.cached;
        var settings = AppSettingsManager.cachedSettings;

        levelUpDialogManager.ShowDialog (character.current, LevelUpMessageType.LevelUp);

        var provider = AppSettingsManager.cachedSettings.GetEvolutionRequirements();
        var metadata = settings.GetEvolution(provider);
        // Only evolves when a form is found and it differs from the current one, so repeated
        // level-ups at the same stage do not re-trigger evolution.
        if (metadata != null && character.current.id != metadata.id) {
            character.ChangeCharacter (metadata.id);
            levelUpDialogManager.QueueDialog (metadata, LevelUpMessageType.Evolution);
        }
    }
}
