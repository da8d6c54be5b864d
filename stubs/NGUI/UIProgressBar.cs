// Stand-in for NGUI's UIProgressBar: keeps a 0..1 value.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public UIWidget backgroundWidget;
	[SerializeField] float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
