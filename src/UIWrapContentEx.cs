using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of few child rows reused for many items: rows that scroll out at one end move to the other
/// and are filled again through onInitializeItem (realIndex is the position over itemSize: 0, -1, -2...
/// going down a vertical list). Items stay within minIndex..maxIndex.
/// </summary>
public class UIWrapContentEx : MonoBehaviour {
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	UIScrollView mScroll;
	List<Transform> mChildren = new List<Transform>();

	public void Init(int minIndex, int maxIndex) {
		this.minIndex = minIndex;
		this.maxIndex = maxIndex;
		mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++) {
			Transform t = transform.GetChild(i);
			mChildren.Add(t);
			t.localPosition = IsVertical() ? new Vector3(0f, -i * itemSize, 0f) : new Vector3(i * itemSize, 0f, 0f);
			UpdateItem(t, i);
		}
	}

	void Update() {
		if (mScroll != null) {
			WrapContent();
		}
	}

	bool IsVertical() {
		return mScroll == null || mScroll.movement == UIScrollView.Movement.Vertical;
	}

	void WrapContent() {
		bool vertical = IsVertical();
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector3[] corners = mScroll.panel.worldCorners;
		Vector3 center = transform.InverseTransformPoint((corners[0] + corners[2]) * 0.5f);
		for (int i = 0; i < mChildren.Count; i++) {
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float distance = vertical ? pos.y - center.y : pos.x - center.x;
			float move = distance < -extents ? extents * 2f : (distance > extents ? -extents * 2f : 0f);
			if (move == 0f) {
				continue;
			}
			if (vertical) pos.y += move; else pos.x += move;
			int realIndex = Mathf.RoundToInt((vertical ? pos.y : pos.x) / itemSize);
			if (minIndex <= realIndex && realIndex <= maxIndex) {
				t.localPosition = pos;
				UpdateItem(t, i);
			}
		}
	}

	void UpdateItem(Transform item, int wrapIndex) {
		int realIndex = Mathf.RoundToInt((IsVertical() ? item.localPosition.y : item.localPosition.x) / itemSize);
		// Rows past the range (fewer items than rows) stay hidden.
		NGUITools.SetActive(item.gameObject, minIndex <= realIndex && realIndex <= maxIndex);
		if (onInitializeItem != null && item.gameObject.activeSelf) {
			onInitializeItem(item.gameObject, wrapIndex, realIndex);
		}
	}
}
