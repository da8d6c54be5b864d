/*
 * Shows only the child icon whose name matches exactly, or a fallback sprite when none does, then
 * scales the whole object so the shown content fits a requested height. It can also tint every
 * child widget grey or back to white. UpdateIconVisible records the grade label's colour from the
 * matched child, and SetWhite later restores that label to it. SetGrey leaves the grade label's
 * colour untouched.
 */
using UnityEngine;

public class AllHonorCupIconSc : MonoBehaviour
{
	private const string tnmtGradeLabelName = "TnmtGradeLabel";

	public UISprite noneTipSprite;

	private Color tnmtGradeLabelColor = Color.white;

	void Start()
	{
	
	}

	void Update()
	{
	
	}

	/// <summary>
	/// The name match is case-sensitive. If several children share the name, all are shown, and the
	/// last one with a grade label sets the stored colour.
	/// </summary>
	public void UpdateIconVisible(string childName, float maxHeight)
	{
		bool isFind = false;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform tr = transform.GetChild(i);
			if (tr.gameObject.name.Equals(childName))
			{
				tr.gameObject.SetActive(true);
				isFind = true;

				Transform tnmtGradeLabelTran = tr.FindChild(tnmtGradeLabelName);
				if (tnmtGradeLabelTran != null)
				{
					this.tnmtGradeLabelColor = tnmtGradeLabelTran.GetComponent<UIWidget>().color;
				}
			}
			else
			{
				tr.gameObject.SetActive(false);
			}
		}

		if (!isFind)
		{
			NGUITools.SetActive(this.noneTipSprite.gameObject, true);
			// With no match, the fallback sprite's own height is the base for scaling.
			SetMaxHeight((float)this.noneTipSprite.height, maxHeight);
		}
		else
		{
			NGUITools.SetActive(this.noneTipSprite.gameObject, false);
			// A found icon is scaled from a fixed base height of 195. For example, a maxHeight of
			// 97.5 gives a scale of 0.5.
			SetMaxHeight(195, maxHeight);
		}
	}

	public void SetGrey()
	{
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; i++)
		{
			UIWidget widget = widgets[i];
			if (!widget.gameObject.name.Equals(tnmtGradeLabelName))
			{
				widgets[i].color = NGUIUtil.greyColor;
			}
		}
	}

	public void SetWhite()
	{
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; i++)
		{
			UIWidget widget = widgets[i];
			if (widget.gameObject.name.Equals(tnmtGradeLabelName))
			{
				widget.color = this.tnmtGradeLabelColor;
			}
			else
			{
				widget.color = Color.white;
			}
		}
	}

	private void SetMaxHeight(float defaultHeight, float targetHeight)
	{
		// The scale is uniform on all three axes. The target is divided by the default height, so
		// a default of 100 and a target of 150 give a scale of 1.5.
		float rate = targetHeight / defaultHeight;
		transform.localScale = new Vector3(rate, rate, rate);
	}
}
