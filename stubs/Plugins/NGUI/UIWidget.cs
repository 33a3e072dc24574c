// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel, UITexture): they keep their data; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mDepth;

	public Color color { get { return mColor; } set { mColor = value; } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	/// <summary>As NGUI: rounds the local position and resets the scale to its sign (size lives in the widget).</summary>
	public virtual void MakePixelPerfect()
	{
		var t = transform;
		var pos = t.localPosition;
		t.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
		var ls = t.localScale;
		t.localScale = new Vector3(ls.x < 0f ? -1f : 1f, ls.y < 0f ? -1f : 1f, 1f);
	}

	/// <summary>NGUI makes a draw panel here; with nothing drawn there is nothing to make.</summary>
	public void CreatePanel()
	{
	}
}

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public Material material { get { return mMat; } set { mMat = value; } }
}
