/*
 * Shows the cage background texture named in the stored cage data. It reloads the texture when the
 * screen state changes to "Home" and unloads it on any other state. Setting current writes the
 * name into the data and refreshes at once. The state subscription is added in Awake and removed
 * in OnDestroy.
 */
using UnityEngine;

public class CageBackground : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<CageBackground> finder = new ComponentFinderWithTag<CageBackground>("CageBackground");

    public UITexture uiTexture;

    public string current
    {
        get { return cageItemsData.GetBackground().current; }
        // The name is stored first so that Refresh reads the new value through the getter.
        set { cageItemsData.GetBackground().current = value; Refresh(); }
    }

    private ICageItemsData cageItemsData
    {
        get { return DataFinder.Cached<ICageItemsData>(); }
    }

    public void Clear()
    {
        uiTexture.mainTexture = null;
        uiTexture.material = null;
    }

    public void Refresh()
    {
        // Drops the old texture and material references before loading the new ones.
        Clear();
        // The texture and the material are both loaded from the same path, "Cage Background
        // Textures/" followed by the name.
        uiTexture.mainTexture = Resources.Load<Texture2D>(string.Format("Cage Background Textures/{0}", current));
        uiTexture.material = Resources.Load<Material>(string.Format("Cage Background Textures/{0}", current));
        uiTexture.CreatePanel();
    }

    #region Unity Lifecycle
    private void Awake()
    {
        ScreenManager.finder.cached.stateManager.stateChanged += OnViewChanged;
    }

    private void Start()
    {
        Refresh();
    }

    private void OnDestroy()
    {
        ScreenManager.finder.cached.stateManager.stateChanged -= OnViewChanged;
    }

    private void OnViewChanged(object sender, StateChangedEventArgs e)
    {
        // Any state other than "Home" clears the texture, so it is held only while the cage is
        // shown.
        if (e.to == "Home")
        {
            Refresh();
        }
        else
        {
            Clear();
        }
    }
    #endregion
}
