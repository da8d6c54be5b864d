// Stand-in for NGUI's UISprite: keeps atlas, sprite name, type, flip and fill; the fills build one plain quad each.
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	UIAtlas mAtlas; // not serialized, so blank placeholders get no atlas child
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;
	protected UISpriteData mSprite;
	protected Rect mOuterUV = new Rect(0f, 0f, 1f, 1f);
	protected Rect mInnerUV = new Rect(0f, 0f, 1f, 1f);

	public Type type = Type.Simple;
	/// <summary>
	/// Flip is stored but never applied to the UVs, unlike NGUI, which mirrors the sprite.
	/// </summary>
	public Flip flip = Flip.Nothing;
	public bool invert;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; mSprite = null; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; mSprite = null; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public Texture mainTexture { get { return mAtlas != null ? mAtlas.texture : null; } }

	public UISpriteData GetAtlasSprite()
	{
		if (mSprite == null && mAtlas != null) mSprite = mAtlas.GetSprite(mSpriteName);
		return mSprite;
	}

	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Texture tex = mainTexture;
		if (tex == null || GetAtlasSprite() == null) return;
		mOuterUV = NGUIMath.ConvertToTexCoords(new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height), tex.width, tex.height);
		// Borders are ignored, so the inner UVs equal the outer ones; NGUI insets them by the
		// sprite's border.
		mInnerUV = mOuterUV;
		if (type == Type.Filled) FilledFill(verts, uvs, cols);
		else SimpleFill(verts, uvs, cols);
	}

	// No renderer reads the geometry, so every fill adds the widget's rectangle with the outer UVs.
	protected void SimpleFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Vector2 po = pivotOffset;
		float x0 = -po.x * width, y0 = -po.y * height, x1 = x0 + width, y1 = y0 + height;
		verts.Add(new Vector3(x0, y0));
		verts.Add(new Vector3(x0, y1));
		verts.Add(new Vector3(x1, y1));
		verts.Add(new Vector3(x1, y0));
		uvs.Add(new Vector2(mOuterUV.xMin, mOuterUV.yMin));
		uvs.Add(new Vector2(mOuterUV.xMin, mOuterUV.yMax));
		uvs.Add(new Vector2(mOuterUV.xMax, mOuterUV.yMax));
		uvs.Add(new Vector2(mOuterUV.xMax, mOuterUV.yMin));
		Color32 c = color;
		for (int i = 0; i < 4; i++) cols.Add(c);
	}

	protected void SlicedFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { SimpleFill(verts, uvs, cols); }
	protected void TiledFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { SimpleFill(verts, uvs, cols); }
	protected void AdvancedFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { SimpleFill(verts, uvs, cols); }

	protected void FilledFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		// Any fill above 0.001 gives the whole quad; NGUI crops it by fillAmount along the fill
		// direction and honours invert.
		if (mFillAmount > 0.001f) SimpleFill(verts, uvs, cols);
	}
}
