/*
 * Drives one slot in a list of experience items. Set resolves an item ID to the matching bag
 * entry, or to a fresh UseItemInfo for a known item that is not in the bag, then shows its icon,
 * count and what it adds. Num is a displayed count kept apart from the item's own Count, so the
 * owner can show a reduced number through ResetCardExpNum. Clicks are forwarded to onClickExpItem,
 * and On_BagNotifyItem reloads the slot when a bag change touches its item.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardItem_ExpItem : MonoBehaviour
{
	[SerializeField]
	private BaseBagHolder m_BagItem;

	[SerializeField]
	private NGUILabel m_ExpNumDes;

	[SerializeField]
	private GameObject m_AddIcon;

	[SerializeField]
	private NGUILabel m_ExpNumLab;

	[SerializeField]
	private GameObject m_ExpNumObj;

	[SerializeField]
	private XUIButton m_ExpBtn;

	private BaseUseItemInfo m_Info;

	private int m_ID;

	private int Num;

	private bool m_FlagPress;

	private float m_ClickTime;

	private float m_ClickkInteral = 0.49f; //每秒经验间歇时间

	public delegate void OnAddExpDelegate(bool _Flag, CardItem_ExpItem _Item);
	public event OnAddExpDelegate onAddExpDelegate;

	public delegate void OnClickExpItem(CardItem_ExpItem _Item);
	public event OnClickExpItem onClickExpItem;
	
	public BaseUseItemInfo Info
	{
		get
		{
			return m_Info;
		}
	}
	
	void Start ()
	{
		Init();	
	}

	void Init()
	{
		m_ExpBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(AddClickDelegate));
	}
	
	void InitInfo()
	{
		// With no item, the slot is blanked and the number and add icon are hidden.
		if(m_Info == null)	
		{
			m_BagItem.MakeEmpty();
			m_ExpNumDes.text = string.Empty;
			m_ExpNumObj.SetActive(false);
			m_AddIcon.SetActive(false);
			return;
		}

		//物品信息栏
		InitInfoBag();
		
		//物品数量
		InitInfoNum();

		//物品数值
		InitInfoExpDes();

		//显示号码
		InitInfoResetNum();
	}
	
	void InitInfoNum()
	{
		Num = m_Info.Count;	
	}

	void InitInfoBag()
	{
		//物品信息栏
		m_BagItem.Set(m_Info);

		//物品状态
		ResetBagState();
	}

	void ResetBagState()
	{
		//置灰
		if(m_Info == null)	{return;}
		// Graying and the add icon follow the item's Count, not Num.
		if(m_Info.Count == 0)	
		{
			m_BagItem.MakeDesaturate();
			m_AddIcon.SetActive(true);
		}
		else
		{
			m_BagItem.DisDesaturate();
			m_AddIcon.SetActive(false);
		}
	}

	void InitInfoResetNum()
	{
		m_ExpNumObj.SetActive(true);
		m_ExpNumLab.text = Num.ToString();
	}

	void InitInfoExpDes()
	{
		//显示加多少EXP或者DP值
		if(DataManager.Instance.ItemData.ContainsKey(m_Info.ID))
		{
			if(DataManager.Instance.ItemData[m_Info.ID].ItemType == (int)EUseItemType.AddEXP)
			{
				m_ExpNumDes.text = string.Format("+{0} EXP", DataManager.Instance.ItemData[m_Info.ID].IntParam);
			}
			else
			{
				m_ExpNumDes.text = string.Format("+{0} {1}", CardTool.GetDevilBloodSingleAddNum(m_Info.ID), CardTool.GetDevilBloodDes(m_Info.ID));
			}
		}
		else
		{
			m_ExpNumDes.text = string.Empty;
		}
	}
	
	void GetInfo()
	{
		//整理成背包的样子
		//我是使用ID 选择
		foreach(KeyValuePair<int, UseItemInfo> pInfo in PlayerInfomation.Instance.ItemBagData)
		{
			// The first bag entry with the same ID wins.
			UseItemInfo pUseItemInfo = pInfo.Value;
			if(m_ID == pUseItemInfo.ID)
			{
				m_Info = pUseItemInfo;
				return;
			}
		}

		//如果背包里面没有该道具,就创建一个DemoItem
		if(DataManager.Instance.ItemData.ContainsKey(m_ID))
		{
			m_Info = new UseItemInfo(m_ID);
		}
	}
	
	void AddPressDelegate(GameObject _Obj, bool _Flag)
	{
		// Ignores presses without an item or with ID 0; a press records the time, and the press
		// state is passed to onAddExpDelegate.
		if(m_Info == null)	{return;}
		if(m_Info.ID == 0)	{return;}
		m_FlagPress = _Flag;
		if(m_FlagPress)
		{
			m_ClickTime = Time.realtimeSinceStartup;
		}
		//Action.
		if(onAddExpDelegate != null)
		{
			onAddExpDelegate(m_FlagPress, this);
		}
	}
	
	void AddClickDelegate(GameObject _obj)
	{
		//Action.
		if(onClickExpItem != null)
		{
			onClickExpItem(this);
		}
	}

	public void Set(int _ID)
	{
		m_ID = _ID;
		
		//Action.
		GetInfo();
		
		InitInfo();
	}
	
	public int BagNum()
	{
		return Num;
	}

	public void ResetCardExpNum(int _Num)
	{
		// Needs an item already resolved by Set; the new count is shown without changing m_Info.
		if(m_Info == null) {return;}

		Num = _Num;
		InitInfoResetNum();
		ResetBagState();
	}


	public void On_BagNotifyItem(int BagID, int BagSlot)
	{
		if(m_Info == null)	{return;}
		if(!PlayerInfomation.Instance.ItemBagData.ContainsKey(BagSlot))	{return;}	
		
		UseItemInfo tInfo = PlayerInfomation.Instance.ItemBagData[BagSlot];
		if(tInfo.ID == m_ID)
		{
			//重新加载
			Set(m_ID);
		}	
	}

	/*引导需求*/
	public void HideBtn()
	{
		m_ExpBtn.ResetNextClickTime(1.5f);
	}
}
