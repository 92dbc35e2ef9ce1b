/*
 * Shows a required item with how many the player holds against a needed count, and sets Enough and
 * m_Slot for the caller. Set stores the ID and count, then the holder icon is drawn and InitNum
 * looks up the held amount by item type.
 */
using UnityEngine;

public class BagItem_NeedNum: MonoBehaviour
{
	[SerializeField]
	protected NGUILabel m_MaterialNum;

	[SerializeField]
	protected BaseBagItem m_ItemHolder;
	
	private int m_NeedCount;
	private int m_NeedID;
	
	public int BagItemID;
	
	public int NeedID 
	{
		get
		{
			return m_NeedID;
		}
	}

	public bool Enough
	{
		get;
		private set;
	}

	public int NeedCount 
	{
		get
		{
			return m_NeedCount;
		}
	}
	
	public int m_Slot = -1;

	void Start () 
	{

	}
	
	private void Init()
	{
		//物品信息
		m_ItemHolder.Set(m_NeedID, 0);
		
		InitNum();	
	}

	private void InitNum()
	{
		int NeedNum = 0;
		// Unknown IDs return here, leaving Enough false and both the label and BagItemID
		// unchanged.
		if(!DataManager.Instance.ItemData.ContainsKey(m_NeedID))	{return;}

		BagItemID = m_NeedID;

		//1.拿到ID 类型
		UseItemData mData = DataManager.Instance.ItemData[m_NeedID];

		if(mData.ItemType == (int)EUseItemType.Equipment || mData.ItemType == (int)EUseItemType.EquipFragment)
		{
			EquipmentInfo mInfo = EquipmentTool.GetSomeIDItemInfo(m_NeedID);
			// A slot of -1 and a count of zero mean none is held.
			m_Slot = mInfo != null ? mInfo.BagSlot : -1;
			NeedNum = mInfo != null ? mInfo.Count : 0;
		}
		else if(mData.ItemType == (int)EUseItemType.BossChallenge || mData.ItemType == (int)EUseItemType.UserCard)
		{
			CardInfo mInfo = CardTool.GetSomeIDItemInfo(m_NeedID);
			m_Slot = mInfo != null ? mInfo.BagSlot : -1;
			NeedNum = mInfo != null ? mInfo.Count : 0;
		}
		else
		{
			m_Slot = PlayerInfoDataTool.GetBankSlot(m_NeedID);
			NeedNum = PlayerInfoDataTool.GetBankNum(m_NeedID);
		}

		// Enough when the held amount meets the need; e.g. holding 3 of 5 is not enough and
		// selects the UI_NeedNumF text, while a need of 0 is met by holding none.
		Enough = NeedNum >= m_NeedCount;

		if(NeedNum >= m_NeedCount)
		{
			m_MaterialNum.text = string.Format(StringLoc.Loc("UI_NeedNumT"), NeedNum, m_NeedCount);
		}
		else
		{
			m_MaterialNum.text = string.Format(StringLoc.Loc("UI_NeedNumF"), NeedNum, m_NeedCount);
		}
	}
	
	public virtual void Set(int iNeedId, int iNeedCount)
	{
		m_NeedID = iNeedId;
		m_NeedCount = iNeedCount;
		Enough = false;

		Init();
	}

	public virtual void MakeEmpty()
	{
		Enough = false;
		m_MaterialNum.text = string.Empty;
		m_ItemHolder.MakeEmpty();
	}
	
	public bool IsEmpty()
	{
		if(m_ItemHolder == null)	{return true;}
		return m_ItemHolder.IsEmpty();
	}
}
