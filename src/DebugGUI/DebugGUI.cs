/*
 * Builds a small immediate-mode debug window from composable controls. A Window MonoBehaviour owns
 * a root Panel; on each OnGUI it scales the GUI matrix and draws every control in order. Controls
 * read their content through delegates at draw time, so labels, option lists and toggles show live
 * values. Buttons, list entries and toggles call back into game code from inside OnGUI. Update
 * lets the user resize the window by dragging its bottom-right corner.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace DebugGUI {
	public class Control {
		public virtual void Draw() {
		}
	}

	public class Panel : Control {
		private List<Control> _controls = new List<Control>();

		private Vector2 _scrollPosition = Vector2.zero;

		public Panel() {
		}

		public Panel(IEnumerable<Control> controls) {
			_controls.AddRange(controls);
		}

		public List<Control> controls {
			get {
				return _controls;
			}
		}

		public override void Draw() {
			// The scroll position is kept between frames so scrolling persists; all children share
			// this one scroll view.
			_scrollPosition = GUILayout.BeginScrollView(_scrollPosition);

			foreach (var control in _controls) {
				control.Draw();
			}

			GUILayout.EndScrollView();
		}
	}

	public class Space : Control {
		private float _height;

		public Space(float height) {
			_height = height;
		}

		public Space() : this(20) {
		}

		public float height {
			get {
				return _height;
			}

			set {
				_height = value;
			}
		}

		public override void Draw() {
			GUILayout.Space(_height);
		}
	}

	public class LabelField : Control {
		private string _label;

		private System.Func<string> _label2;

		/// <summary>
		/// Wraps the fixed second label in a delegate so both constructors share one drawing path.
		/// </summary>
		public LabelField(string label, string label2) :
			this(
					label
				,	() => {
						return label2;
					}
			) {
		}

		public LabelField(string label, System.Func<string> label2) {
			_label = label;
			_label2 = label2;
		}

		public override void Draw() {
			GUILayout.BeginHorizontal();
			GUILayout.Label(_label);
			// The delegate is called on every draw, so it shows the current value.
			GUILayout.Label(_label2());
			GUILayout.EndHorizontal();
		}
	}

	public class Button : Control {
		private string _text;

		private ButtonCallback _callback;

		public Button(string text, ButtonCallback callback) {
			_text = text;
			_callback = callback;
		}

		public override void Draw() {
			if (GUILayout.Button(_text)) {
				_callback();
			}
		}
	}

	public class ListBox : Control {
		private string _label;

		private ListBoxCallback _callback;

		private System.Func<ListBoxOption[]> _options;

		private GUILayoutOption[] _buttonOptions;

		public ListBox(
				string label
			,	System.Func<ListBoxOption[]> options
			,	ListBoxCallback callback
		) {
			_label = label;
			_callback = callback;
			_options = options;
		}

		public ListBox(
				string label
			,	ListBoxOption[] options
			,	ListBoxCallback callback
		) : this(label, () => { return options; }, callback) {
		}

		public ListBox(
				System.Func<ListBoxOption[]> options
			,	ListBoxCallback callback
		) : this((string)null, options, callback) {
		}

		public ListBox(
				ListBoxOption[] options
			,	ListBoxCallback callback
		) : this(() => { return options; }, callback) {
		}

		public override void Draw() {
			GUILayout.BeginHorizontal();

			if (!string.IsNullOrEmpty(_label)) {
				GUILayout.Label(_label);
			}

			// The option delegate runs on every draw, so the list can change while shown; a click
			// passes the chosen option to the callback.
			foreach (var option in _options()) {
				if (GUILayout.Button(option.name)) {
					_callback(option);
				}
			}

			GUILayout.EndHorizontal();
		}
	}

	public class ListBoxOption {
		private string _name;

		private object _value;

		public ListBoxOption(string name, object value = null) {
			_name = name;
			_value = value;
		}

		public string name {
			get {
				return _name;
			}
		}

		public object value {
			get {
				return _value;
			}
		}
	}

	public class ScrollListBox : Control {
		private string _label;

		private ListBoxCallback _callback;

		private System.Func<ListBoxOption[]> _options;

		private Vector2 _scrollPosition = Vector2.zero;

		private GUILayoutOption[] _scrollViewOptions;

		public ScrollListBox(
				string label
			,	System.Func<ListBoxOption[]> options
			,	ListBoxCallback callback
		) {
			_label = label;
			_callback = callback;
			_options = options;
		}

		public ScrollListBox(
				string label
			,	ListBoxOption[] options
			,	ListBoxCallback callback
		) : this(label, () => { return options; }, callback) {
		}

		public ScrollListBox(
				System.Func<ListBoxOption[]> options
			,	ListBoxCallback callback
		) : this((string)null, options, callback) {
		}

		public ScrollListBox(
				ListBoxOption[] options
			,	ListBoxCallback callback
		) : this(() => { return options; }, callback) {
		}

		public GUILayoutOption[] scrollViewOptions {
			get {
				return _scrollViewOptions;
			}

			set {
				_scrollViewOptions = value;
			}
		}

		public override void Draw() {
			GUILayout.BeginHorizontal();
			GUILayout.Label(_label);

			GUILayout.BeginVertical();

			_scrollPosition = GUILayout.BeginScrollView(_scrollPosition, scrollViewOptions ?? new GUILayoutOption[] {});

			foreach (var option in _options()) {
				if (GUILayout.Button(option.name)) {
					_callback(option);
				}
			}

			GUILayout.EndScrollView();

			GUILayout.EndVertical();

			GUILayout.EndHorizontal();
		}
	}

	public class Toggle : Control {
		private string _label;

		private System.Func<bool> _getter;

		private System.Action<bool> _setter;

		public Toggle(string label, System.Func<bool> getter, System.Action<bool> setter) {
			_label = label;
			_getter = getter;
			_setter = setter;
		}

		public override void Draw() {
			// Writes back on every draw, not only on a click, so the setter must accept being
			// handed the unchanged value.
			_setter(GUILayout.Toggle(_getter(), _label));
		}
	}

	public class TabControl : Control {
		private Panel _basePanel = new Panel();

		private Panel _pagePanel;

		private TabPage[] _tabPages;

		private int _selectedIndex = -1;

		public TabControl(TabPage[] tabPages) {
			_tabPages = tabPages;

			// Each tab button carries its page index boxed as the option value, cast back to int
			// when clicked.
			var selectOptions = tabPages.Select((page, index) => {
				return new ListBoxOption(page.text, index);
			}).ToArray();

			_basePanel.controls.Add(new ListBox(selectOptions, (selectedOption) => {
				selectedIndex = (int)selectedOption.value;
			}));

			_pagePanel = new Panel();
			_basePanel.controls.Add(_pagePanel);

			// Must follow the creation of _pagePanel, since the setter fills it with page 0's
			// control.
			selectedIndex = 0;
		}

		public int selectedIndex {
			get {
				return _selectedIndex;
			}

			set {
				// ElementAtOrDefault returns null for an index out of range, so a bad index sets
				// -1 and leaves the page panel's content unchanged.
				var page = _tabPages.ElementAtOrDefault(value);

				if (page != null) {
					_selectedIndex = value;

					_pagePanel.controls.Clear();
					_pagePanel.controls.Add(page.control);
				} else {
					_selectedIndex = -1;
				}
			}
		}

		public override void Draw() {
			_basePanel.Draw();
		}
	}

	public class TabPage {
		private string _text;

		private Control _control;

		public TabPage(string text, Control control) {
			_text = text;
			_control = control;
		}

		public string text {
			get {
				return _text;
			}
		}

		public Control control {
			get {
				return _control;
			}
		}
	}

	public class Window : MonoBehaviour {
		public enum SizeMode {
			Pixel
		,	Percent
		}

		private Panel _panel = new Panel();

		private Rect _rect;

		private bool _resizing;

		private Vector2 _resizingClickPos = Vector2.zero;

		public SizeMode sizeMode;

		public string title = "Debug GUI";

		public float width = 320;

		public float height = 320;

		public float guiScreenHeight = 640;

		public bool visible = true;

		public List<Control> controls {
			get {
				return _panel.controls;
			}
		}

		/// <summary>
		/// Ratio of real pixels to GUI units: a 1280-pixel-high screen with guiScreenHeight 640
		/// gives 2, so a 320-unit window covers 640 pixels.
		/// </summary>
		public float guiScale {
			get {
				return Screen.height / guiScreenHeight;
			}
		}

		public Rect rect {
			get {
				return _rect;
			}
		}

		private void Start() {
			InitializeRect();
		}

		private void Update() {
			// Input.mousePosition is in pixels with y counted from the bottom; flipping y and
			// dividing by guiScale puts it in the same units as _rect.
			var mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) * (1 / guiScale);

			if (Input.GetMouseButtonDown(0)) {
				_resizingClickPos.x = mousePos.x - _rect.xMax;
				_resizingClickPos.y = mousePos.y - _rect.yMax;

				// A press within 20 units of the bottom-right corner starts a resize; the offset
				// is kept so the corner does not jump to the cursor.
				if (Mathf.Abs(_resizingClickPos.x) <= 20
					&& Mathf.Abs(_resizingClickPos.y) <= 20) {
					_resizing = true;
				}
			}
			else if (!Input.GetMouseButton(0)) {
				_resizing = false;
			}

			if (_resizing) {
				// While resizing, the corner follows the mouse minus the initial offset;
				// DrawWindow later clamps both sides to at least 100.
				_rect.width = mousePos.x - _rect.x - _resizingClickPos.x;
				_rect.height = mousePos.y - _rect.y - _resizingClickPos.y;
			}
		}

		private void OnGUI() {
			// Set before drawing so the window and all its controls are scaled by guiScale.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one * guiScale);

			if (visible) {
				DrawWindow();
			}
		}

		private void InitializeRect() {
			if (sizeMode == SizeMode.Pixel) {
				_rect.width = width;
				_rect.height = height;
			} else if (sizeMode == SizeMode.Percent) {
				// Percent mode reads width and height as percentages of the screen in GUI units;
				// for example, 1920 px at scale 2 with width 50 gives 480.
				_rect.width = Mathf.Round((Screen.width / guiScale) * (width / 100));
				_rect.height = Mathf.Round((Screen.height / guiScale) * (height / 100));
			}

			// Centers the window on the screen in GUI units.
			_rect.x = ((Screen.width / guiScale) - _rect.width) / 2;
			_rect.y = ((Screen.height / guiScale) - _rect.height) / 2;
		}

		private void DrawWindow() {
			_rect.width = Mathf.Max(_rect.width, 100);
			_rect.height = Mathf.Max(_rect.height, 100);

			_rect = GUI.Window(0, _rect, id => {
				// Close button, 35 wide and 5 units in from the top-right corner; clearing visible
				// hides the window until something sets it back.
				if (GUI.Button(new Rect(_rect.width - 35 - 5, 5, 35, 25), "x")) {
					visible = false;
				}

				// Only the top 20-unit strip drags the window, so the controls below stay
				// clickable.
				GUI.DragWindow(new Rect(0, 0, _rect.width, 20));

				GUILayout.Space(10);
				_panel.Draw();
			}, title);
		}
	}
}
