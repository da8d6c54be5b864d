/*
 * Lays out one record from the top down. posY starts below the title and drops by a span before
 * each group, by one row height per item and by the line height at the separator. Rows come from
 * SimpleObjectPool and are tracked in rowList, so the next UpdateInfo or Recycle returns them.
 */
using System.Collections.Generic;
using com.golf.proto;
using UnityEngine;

/// <summary>
/// One record of the item history: time and behaviour, the spent items, a separator line, then the
/// gained items, laid out with the window's heights.
/// </summary>
public class PlayerItemRecordWindowItemSc : MonoBehaviour
{
	public UILabel timeLabel;
	public UILabel behaviorLabel;
	public GameObject lineGo;
	public GameObject itemNameAndNumPfb;
	public UIWidget bgWidget;

	private List<ItemRecordNameAndNum> rowList = new List<ItemRecordNameAndNum>();

	public void UpdateInfo(CCItemDetail ccItemDetail)
	{
		PlayerItemsRecordWindow window = MainSceneWindowManager.instance.playerItemRecordWindow;
		timeLabel.text = MyTimeUtil.GetLocalTime(ccItemDetail.Time);
		behaviorLabel.text = ItemsRecordInfoUtil.GetBehaviorName(ItemsDetailCfgData.GetDataByBehavior(ccItemDetail.Behavior).m_DesId);

		// The item is reused, so rows left from a previous record are returned first.
		RecycleRows();
		// Take a title of 40, a span of 10, rows of 30 and a line of 2, with one cost and two
		// gains. The cost row is centred at -65, the line sits at -90, and the gain rows are
		// centred at -117 and -147.
		float posY = -window.windowItemTitleHeight;
		if (ccItemDetail.CostItemsCount > 0)
		{
			posY -= window.topAndBottomSpan;
			posY = AddRows(ccItemDetail.CostItemsList, posY, window);
		}
		// The separator shows only when both lists have items.
		NGUITools.SetActive(lineGo, ccItemDetail.CostItemsCount > 0 && ccItemDetail.GetItemsCount > 0);
		if (lineGo.activeSelf)
		{
			posY -= window.topAndBottomSpan;
			lineGo.transform.localPosition = new Vector3(0, posY, 0);
			posY -= window.windowItemLineHeight;
		}
		if (ccItemDetail.GetItemsCount > 0)
		{
			posY -= window.topAndBottomSpan;
			// The returned y is dropped, since nothing is placed below the gains.
			AddRows(ccItemDetail.GetItemsList, posY, window);
		}
	}

	private float AddRows(IList<CCItem> list, float posY, PlayerItemsRecordWindow window)
	{
		for (int i = 0; i < list.Count; i++)
		{
			// Each row is placed by its centre, half a row height below posY.
			GameObject go = SimpleObjectPool.Spawn(itemNameAndNumPfb, transform, new Vector3(window.itemNameAndNumX, posY - window.itemNameAndNumHeight / 2f, 0));
			ItemRecordNameAndNum row = go.GetComponent<ItemRecordNameAndNum>();
			row.SetItem(list[i]);
			rowList.Add(row);
			posY -= window.itemNameAndNumHeight;
		}
		return posY;
	}

	public void SetDebugHeight(float height)
	{
		// The cast truncates, so a height of 55.9 becomes 55.
		bgWidget.height = (int) height;
	}

	private void RecycleRows()
	{
		for (int i = 0; i < rowList.Count; i++)
		{
			rowList[i].Recycle();
		}
		rowList.Clear();
	}

	public void Recycle()
	{
		RecycleRows();
		SimpleObjectPool.Recycle(gameObject);
		// Leaves the window's container, whose emptying loop waits for its children to go.
		transform.parent = null;
	}
}
