/*
 * Lists the ways to obtain a card. Set stores the card and its ID, shows the name, then checks a
 * fixed sequence of way types against the card's search-material entry. For each way the entry
 * supports, the next pooled FindWayItem is activated and filled. m_Index is the shared cursor into
 * the pool: it is reset at the start of each fill and advanced per shown item, and all items from
 * it onward are hidden at the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyCardGoInfo : MonoBehaviour
{
	#region Object Reference
	[SerializeField]
	private List<FindWayItem> m_FindWayList;

	[SerializeField]
	private NGUIGrid m_Grid;

    [SerializeField]
    private NGUIDraggablePanel m_Panel;

    [SerializeField]
    private NGUILabel m_CardName;
	#endregion

	#region Private
	private CardInfo m_CardInfo;

    private int m_ID;

	/// <summary>
	/// Next free pool slot during a fill; after a fill it equals the number of rows shown.
	/// </summary>
	private int m_Index;
	#endregion

	#region Init
	void Start()
    {
		
    }
	#endregion

	#region update
	void Update()
    {

    }
	#endregion


	private void InitInfo()
	{
        InitInfo_Name();
		InitInfoCreateItem();
	}

    /// <summary>
    /// 初始化 名字
    /// </summary>
    private void InitInfo_Name()
    {
        m_CardName.text = m_CardInfo.CardName;
    }

	private void InitInfoCreateItem()
	{
        // A card with no search-material entry shows no rows, and this path returns before the
        // grid is repositioned.
        if (!DataManager.Instance.SearchMaterialData.ContainsKey(m_ID))
        {
            m_Index = 0;
            InitInfoClearItem();
            return;
        }

        m_Index = 0;

        SearchMaterialData _Data = DataManager.Instance.SearchMaterialData[m_ID];

        // The order of these checks sets the order of the rows on screen.
        FindWayType _FindWayType = new FindWayType(10);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(12);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(9);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(14);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }


        _FindWayType = new FindWayType(8);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(1);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(2);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(3);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(4);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(7);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }


        _FindWayType = new FindWayType(5);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(11);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(15);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(13);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

        _FindWayType = new FindWayType(6);

        if (PlayerInfoDataTool.HaveFindWay(_Data, _FindWayType))
        {
            InitInfoCreateSingItem(m_ID, _FindWayType);
        }

		// Hides the unused tail of the pool; with 3 ways and 6 items, items 3 to 5 are hidden.
		InitInfoClearItem();

		// Repositioning after hiding lets the grid lay out only the active rows, and the panel
		// scroll is reset to its start.
		m_Grid.Reposition();

        m_Panel.ResetPosition();
	}

	private void InitInfoClearItem()
	{
		for(int i = m_Index; i < m_FindWayList.Count; i++)
		{
			m_FindWayList[i].gameObject.SetActive(false);
		}
	}

	private void InitInfoCreateSingItem(int _ID, FindWayType _type)
	{
		// With the pool full, the way is dropped and m_Index stops advancing.
		if (m_Index < m_FindWayList.Count)
		{
			m_FindWayList[m_Index].gameObject.SetActive(true);
			m_FindWayList[m_Index].Set(_ID, _type);
			m_Index++;
		}
	}

	public void Set(CardInfo _Info)
	{
		m_CardInfo = _Info;
        m_ID = _Info.ID;
		InitInfo();
	}
}
