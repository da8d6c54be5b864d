// Stand-in for NGUI's UITexture: keeps texture and material; a widget with a material gets its own draw call.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	UIDrawCall mDrawCall;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
	public Material material { get { return mMat; } set { mMat = value; mDrawCall = null; } }

	// NGUI renders a custom material through a copy held by the draw call.
	public UIDrawCall drawCall
	{
		get
		{
			if (mDrawCall == null && mMat != null)
			{
				mDrawCall = new UIDrawCall();
				mDrawCall.dynamicMaterial = new Material(mMat);
			}
			return mDrawCall;
		}
	}
}
