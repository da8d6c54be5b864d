/*
 * Wardrobe window for one part type. On show it returns the previous cells to the pool, then
 * spawns one cell in a horizontal row for each configured part of that type, passing the worn
 * part's id. A clicked cell's id is passed to every cell so each can update its selection flag.
 */
using UnityEngine;

/// <summary>
/// The wardrobe: one cell per outfit part of a slot, the worn one selected; a clicked cell becomes
/// the selected part.
/// </summary>
public class DecorateWindow : BaseWindow
{
    public GameObject partItemContainer;
    public GameObject partItemPfb;
    public float partItemSpan = 120f;

    private BetterList<DecoratePartItemSc> partItemScList = new BetterList<DecoratePartItemSc>();

    public void Show(int partType)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitBaseWindow();
            UpdatePartItems(partType, DecorateInfo.GetCurSuitPartId(partType));
            OnFinishAppearing();
        }
    }

    private void UpdatePartItems(int partType, int curSelectId)
    {
        // Old cells go back to the pool before the list is cleared, so repeated shows do not pile
        // up objects.
        for (int i = 0; i < partItemScList.size; i++)
        {
            SimpleObjectPool.Recycle(partItemScList[i].gameObject);
        }
        partItemScList.Clear();
        for (int i = 0; i < NewSuitPartsCfgData.GetCount(); i++)
        {
            NewSuitPartsCfgData cfgData = NewSuitPartsCfgData.GetCfgData(i);
            if (cfgData.m_Type == partType)
            {
                // Cells are spaced by the count placed so far, not by config index. The third
                // matching part therefore lands at x = 2 * 120 = 240 with the default span.
                Vector3 pos = new Vector3(partItemScList.size * partItemSpan, 0, 0);
                DecoratePartItemSc itemSc = SimpleObjectPool.Spawn(partItemPfb, partItemContainer.transform, pos).GetComponent<DecoratePartItemSc>();
                itemSc.UpdateInfo(cfgData, curSelectId);
                partItemScList.Add(itemSc);
            }
        }
    }

    public void OnClickPartItem(DecoratePartItemSc partItemSc)
    {
        for (int i = 0; i < partItemScList.size; i++)
        {
            partItemScList[i].UpdateSelectFlag(partItemSc.GetPartCfgData().m_Id);
        }
    }

    public void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            OnFinishDisappearing();
        }
    }

    public override void Back()
    {
        Hide();
    }
}
