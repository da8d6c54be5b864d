// Stand-in for NGUI's UIDrawCall: only the clipping kinds and the per-batch material copy.
using UnityEngine;

public class UIDrawCall
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	public Material dynamicMaterial;
}
