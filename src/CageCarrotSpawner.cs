/*
 * Keeps a list of carrot metadata and shows up to 40 of them as sprites scattered at random
 * between two marker positions. ResetAllSeeds refills the list with copies of one loaded asset.
 * RepopulateSeeds destroys the shown instances and rebuilds them from the list, and enabling the
 * component rebuilds and then re-scatters them. The metadata list and the shown instances are kept
 * apart, so changing AllSeeds shows nothing until RepopulateSeeds runs.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityUtility;

public class CageCarrotSpawner : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<CageCarrotSpawner> finder = new ComponentFinderWithTag<CageCarrotSpawner>("Seeds");

    /// <summary>
    /// Instances currently in the scene; never more than 40.
    /// </summary>
    private List<HarvestedCarrot> _seeds = new List<HarvestedCarrot>();

    public List<HarvestedCarrot> Seeds
    {
        get { return _seeds; }
    }

    /// <summary>
    /// The full metadata list, which may be longer than what is shown.
    /// </summary>
    private List<CarrotMetadata> _allSeeds = new List<CarrotMetadata>();

    public List<CarrotMetadata> AllSeeds
    {
        get { return _allSeeds; }
    }

    [SerializeField]
    private Transform seedParent;

    [SerializeField]
    private HarvestedCarrot seedPrefab;

    [SerializeField]
    private Vector3 seedScale;

    /// <summary>
    /// Their local x and y bound the random placement; z is always 0.
    /// </summary>
    public Transform minPosition;
    public Transform maxPosition;

    private void CreateSeed(CarrotMetadata seedInfo)
    {
        this._allSeeds.Add(seedInfo);
    }

    private void ClearAllSeeds()
    {
        ClearSeedsInScene();
        this._allSeeds.Clear();
    }

    /// <summary>
    /// Destroys the scene instances but keeps the metadata.
    /// </summary>
    private void ClearSeedsInScene()
    {
        foreach (var seed in _seeds)
        {
            Destroy(seed.gameObject);
        }

        _seeds.Clear();
    }

    void OnEnable()
    {
        RepopulateSeeds();
        RandomiseSeedPositions();
    }

    /// <summary>
    /// Never resets, so names stay unique across rebuilds: after a first build of 3 seeds, a second
    /// build names them Seed#4 to Seed#6.
    /// </summary>
    private int _nextSeedNumber = 1;

    public void ResetAllSeeds(int count)
    {
        // Clears metadata only; the shown instances stay until RepopulateSeeds. A count of zero or
        // less leaves the list empty.
        this._allSeeds.Clear();
        var metadata = (CarrotMetadata)Resources.Load("Carrots/Normal_Carrot", typeof(CarrotMetadata));
        for (var i = 0; i < count; i++)
        {
            CreateSeed(metadata);
        }
    }
    public void RepopulateSeeds()
    {
        ClearSeedsInScene();

        // Caps the shown instances at 40; with 55 entries, the first 40 are shown.
        var seeds = this._allSeeds.Take(40);

        foreach (var seedInfo in seeds)
        {
            HarvestedCarrot seed = InstantiateUtilities.Instantiate<HarvestedCarrot>(seedPrefab);
            seed.name = string.Format("Seed#{0}", _nextSeedNumber++);
            seed.transform.parent = seedParent;
            seed.transform.Reset();
            seed.transform.localPosition = GenerateSeedPosition();
            seed.transform.localScale = seedScale;

            seed.Initialize(seedInfo);

            this._seeds.Add(seed);
        }
    }

    private void RandomiseSeedPositions()
    {
        foreach (var seed in _seeds)
        {
            seed.transform.localPosition = GenerateSeedPosition();
        }
    }

    private Vector3 GenerateSeedPosition()
    {
        var posx = UnityEngine.Random.Range(minPosition.localPosition.x, maxPosition.localPosition.x);
        var posy = UnityEngine.Random.Range(minPosition.localPosition.y, maxPosition.localPosition.y);
        return new Vector3(posx, posy, 0);
    }
}
