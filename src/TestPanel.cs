/*
 * Moves 100 instantiated items back and forth between a hidden holding panel and a scroll-view
 * grid on each button click. Awake creates the items, parents them under the invisible panel and
 * stores them in list. The click handler then alternates on state: it either pops every item into
 * the grid, or gathers the grid's children back into list and reparents them under the hidden
 * panel.
 */
using UnityEngine;

/// <summary>
/// Test panel.
/// </summary>
public class TestPanel : MonoBehaviour 
{
	public GameObject btnGo;
	public GameObject prefab;
	public GameObject invisiblePanelGo;
	public UIScrollView uiScrollView;
	public UIGrid uiGrid;


	/// <summary>
	/// 1 means the items sit under the hidden panel; 2 means they sit in the grid.
	/// </summary>
	private int state = 1;
	public BetterList<GameObject> list = new BetterList<GameObject>();

	private void Awake()
	{
		for (int i = 0; i < 100; ++i)
		{
			GameObject intanceGo = GameObject.Instantiate(prefab) as GameObject;		
			list.Add(intanceGo);
			
			NGUIUtil.InitAddChild(invisiblePanelGo, intanceGo);
		}
		
		UIEventListener.Get(btnGo).onClick = OnClickBtn;
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnClickBtn(GameObject clickGo)
	{
		if (state == 1)
		{
			state = 2;

			NGUITools.SetActive(uiGrid.gameObject, true);

			for (int i = 0; i < 100; ++i)
			{
				GameObject itemGo = list.Pop();			
				
				NGUIUtil.InitAddChild(uiGrid.gameObject, itemGo);
				
				NGUIUtil.NotifyParentHasChanged(itemGo.transform);
			}

			uiGrid.Reposition();
			uiScrollView.ResetPosition();
		}
		else
		{
			for (int i = 0, imax = uiGrid.transform.GetChildCount(); i < imax; i++)
			{
				var child = uiGrid.transform.GetChild(i);

				GameObject intanceGo = child.gameObject;

				list.Add(intanceGo);
			}

			// Detaching runs only after the loop, because GetChild(i) needs the children still
			// attached while it reads them.
			uiGrid.transform.DetachChildren();
			NGUITools.SetActive(uiGrid.gameObject, false);

			for(int i = 0; i < list.size; ++i)
			{
				GameObject intanceGo = list[i];
				
				NGUIUtil.InitAddChild(invisiblePanelGo, intanceGo);

				NGUIUtil.NotifyParentHasChanged(intanceGo.transform);
			}

			state = 1;
		}
	}
}
