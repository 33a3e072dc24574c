using UnityEngine;

/// <summary>
/// A sparkle burst: plays its sound unless switched off before Start, and removes itself after its
/// lifetime.
/// </summary>
public class CleaningParticlesGenerator : MonoBehaviour
{
    public bool isActiveSound = true;
    public float lifetime = 1f;

    private void Start()
    {
        if (isActiveSound)
            audio.Play();

        Destroy(gameObject, lifetime);
    }
}
