/*
 * Builds one screen state per prefab under the Screens resources folder and switches between them
 * by name through a StateManager. Awake creates an empty child object for each prefab, named after
 * it, then enters Boot. Unused assets are unloaded after each state change. The GoTo helpers map
 * UI actions to fixed screen names; GoTo returns the entered ScreenState, or null when ChangeState
 * returns nothing.
 */
using System.Linq;

using UnityEngine;

public class ScreenManager : MonoBehaviour {
	StateManager _stateManager;
	
	public static readonly ComponentFinderWithTag<ScreenManager> finder = new ComponentFinderWithTag<ScreenManager>("ScreenManager");
	
	public StateManager stateManager {
		get { return _stateManager; }
	}
	
	public ScreenState currentState {
		get { return _stateManager.current.GetComponent<ScreenState>(); }
	}
	
	public ScreenState GetState(string screenName)
	{
		return _stateManager.GetState(screenName).GetComponent<ScreenState>();
	}
	
	public ScreenState GoTo(string view)
	{
		var screen = _stateManager.ChangeState(view);
		if (screen) {
			return screen.GetComponent<ScreenState>();
		}	
		return null;
	}
	
	public void GoToLastView()
	{
		// Goes back to whatever StateManager reports as the last state name.
		GoTo(_stateManager.lastStateName);
	}
	
	/// <summary>
	/// Goes to the screen named Home.
	/// </summary>
	public void GoToCage()
	{
		GoTo("Home");
	}
	
	public void GoToField()
	{
		GoTo("Field");
	}
	
	public void GoToShop()
	{
		GoTo("Shop");
	}
	
	public void GoToCageItems()
	{
		GoTo("CageItems");
	}
	
	public void GoToCageBackgrounds()
	{
		GoTo("CageBackgrounds");
	}
	
	/// <summary>
	/// Goes to the screen named PurchasableItems.
	/// </summary>
	public void GoToFlowerFoods()
	{
		GoTo("PurchasableItems");
	}
	
	public void GoToHamsterCollectionView()
	{
		GoTo("CharacterCollection");
	}
	
	public void GoToHamsterDetail()
	{
		GoTo("CharacterDetail");
	}

	public void GoToConfig()
	{
		GoTo("Config");
	}

	void Awake()
	{
		_stateManager = gameObject.AddComponent<StateManager>();
		// Only the names are kept here; ScreenState loads the prefab again by name on entry.
		_stateManager.states = Resources.LoadAll("Screens", typeof(GameObject)).Select(scr => {
			var state = new GameObject(scr.name);
			state.AddComponent<ScreenState>();
			state.transform.parent = transform;
			state.transform.localScale = Vector3.one;
			return state;
		}).ToArray();
		// Subscribed before Boot is entered.
		_stateManager.stateChanged += OnStateChanged;

		_stateManager.ChangeState("Boot");
	}
	
	void OnStateChanged(object sender, StateChangedEventArgs e)
	{
		// @note 画像が大きすぎるので、状態が変わる度にアセットを解放する。
		Resources.UnloadUnusedAssets();
	}
}
