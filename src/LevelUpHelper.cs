/*
 * Shows a level-up dialog for the current character, then asks the settings for the evolution that
 * matches the current requirements. If the result has a different id, the character is swapped and
 * an evolution dialog is queued after the level-up dialog.
 */
using UnityEngine;

public class LevelUpHelper : MonoBehaviour
{
    public void ShowLevelUpDialogAndTryEvolve()
    {
        var characterManager = CharacterManager.finder.cached;
        var levelUpDialogManager = LevelUpDialogManager.finder.cached;
        var settings = AppSettingsManager.cachedSettings;

        levelUpDialogManager.ShowDialog (characterManager.current, LevelUpMessageType.LevelUp);

        var requirements = settings.GetEvolutionRequirements();
        var metadata = settings.GetEvolution(requirements);
        // A null result or the same id means no evolution, so no second dialog is queued.
        if (metadata != null && characterManager.current.id != metadata.id) {
            characterManager.ChangeCharacter (metadata.id);
            levelUpDialogManager.QueueDialog (metadata, LevelUpMessageType.Evolution);
        }
    }
}
