/*
 * Stands in for a store in the editor: products come from a serialized array and are returned only
 * after a scheduled delay marks the store ready.
 */
using System.Linq;

using UnityEngine;

public class EditorStore : MonoBehaviour, IStore {
	public EditorStoreProduct[] products;
	public float delay = 1;
	EventScheduler _scheduler;
	bool _ready;
	
	public bool ready {
		get { return _ready; }
	}

	public IStoreProduct GetProduct(string id)
	{
		if (_ready) {
			return products.FirstOrDefault(p => p.id == id);
		}
		// Before ready, every id yields null, just as an unknown id does.
		return null;
	}
	
	public void RefreshProducts()
	{
		_ready = false;
		// A refresh hides products again for delay seconds, 1 by default.
		_scheduler.ScheduleEvent(() => _ready = true, delay);
	}
	
	void Awake()
	{
		_scheduler = gameObject.AddComponent<EventScheduler>();
	}

	void Start()
	{
		_scheduler.ScheduleEvent(() => _ready = true, delay);
	}
}
