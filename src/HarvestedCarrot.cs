/*
 * Displays one carrot from its metadata: sets the sprite name, resizes the sprite to its pixel
 * size, and tilts it by a random angle.
 */
using UnityEngine;

public class HarvestedCarrot : MonoBehaviour
{
    public CarrotMetadata CarrotMetadata { get; private set; }

    [SerializeField]
    private UISprite sprite;

    [SerializeField]
    private float minZRotation, maxZRotation;

    public void Initialize(CarrotMetadata seedMetadata)
    {
        this.CarrotMetadata = seedMetadata;
        this.sprite.spriteName = seedMetadata.spriteName;
        this.sprite.MakePixelPerfect();
        // Degrees about the z axis, drawn between the serialized bounds.
        var zRotation = UnityEngine.Random.Range(minZRotation, maxZRotation);
        this.sprite.transform.localRotation = Quaternion.Euler(0, 0, zRotation);
    }
}
