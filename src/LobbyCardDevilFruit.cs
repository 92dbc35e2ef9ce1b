/*
 * Shows a card's five enhancement values and a row of consumable item slots, and turns repeated
 * clicks on one slot into a single use request. Each click adds to a pending batch kept in
 * OnClickFlag, OnClickIndex, OnClickLastTime, m_BaseUseItemInfo, tmpAddAttribute and
 * AddAttributeNum. The batch is sent from Update once OnClickIntervalTime seconds pass without a
 * new click, or at once when the stack runs out, the stat cap is reached or another item is
 * clicked. OnClearClick resets all of it together. Set(CardInfo) must run before any click, since
 * the requests and labels read m_CardInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyCardDevilFruit : MonoBehaviour
{
	#region Object Reference
	[SerializeField]
	private NGUILabel m_ATKLabNum;

	[SerializeField]
	private NGUILabel m_HPLabNum;

	[SerializeField]
	private NGUILabel m_MDEFLabNum;

	[SerializeField]
	private NGUILabel m_MATKLabNum;

	[SerializeField]
	private NGUILabel m_DEFLabNum;

	[SerializeField]
	private Transform m_ATKAddHolder;

	[SerializeField]
	private Transform m_HPAddHolder;

	[SerializeField]
	private Transform m_MDEFAddHolder;

	[SerializeField]
	private Transform m_MATKAddHolder;

	[SerializeField]
	private Transform m_DEFAddHolder;

	/// <summary>
	/// Item slots; InitDevilFruitItem gives the first fifteen the consecutive IDs starting at
	/// 20001, and hides any slot beyond that with ID -1.
	/// </summary>
	[SerializeField]
	private List<CardItem_ExpItem> m_DevilFruitItem;
	#endregion

	#region private
	private CardInfo m_CardInfo;

	/// <summary>
	/// Remaining room for the clicked item's stat: the card's maximum for that item minus the
	/// card's current value, recomputed on every click by ResetMaxAttribute.
	/// </summary>
	private float MaxAddAttribute;

	/// <summary>
	/// Clicks counted against the item's stack size in the current batch; tmpAddAttribute is the
	/// summed per-item gain of those clicks.
	/// </summary>
	private int AddAttributeNum = 0;

	private float tmpAddAttribute = 0;
	#endregion

    #region Public
    /// <summary>
    /// Pending-batch state; OnClickLastTime of -1 means nothing is pending and makes
    /// UpdateDevilFruit return at once.
    /// </summary>
    public bool OnClickFlag = false;

    public int OnClickIndex = 0;

    /// <summary>
    /// Stat type keys for CardEnhanceInfo; the type that CardTool.GetDevilBloodAddType returns for
    /// an item ID is looked up among these keys.
    /// </summary>
    public static int DevilBloods_ATK = 1;

    public static int DevilBloods_MATK = 2;

    public static int DevilBloods_DEF = 3;

    public static int DevilBloods_MDEF = 4;

    public static int DevilBloods_HP = 5;


    /// <summary>
    /// Displayed value per stat type: refilled from the card by InitDevilBloodLocData, then
    /// overwritten with a preview value by ResetCardExpInfo while clicks are pending.
    /// </summary>
    public Dictionary<int, float> CardEnhanceInfo = new Dictionary<int, float>();

    public float OnClickLastTime = -1;

    public float OnClickIntervalTime = 0.5f;

	#endregion

    #region 
    private BaseUseItemInfo m_BaseUseItemInfo;
    #endregion

    #region Init
    /// <summary>
    /// Events are subscribed before the slots are wired, and both happen once per component
    /// lifetime.
    /// </summary>
    void Start()
    {
        AddMenuObject();
		Init();
    }

	void OnDestroy()
	{
		RemoveMenuObject();
		this.StopAllCoroutines();
	}
	#endregion

    #region update
    void Update()
    {
        UpdateDevilFruit();
    }
	#endregion

	private void AddMenuObject()
	{
		MenuObject.Instance.onBagNotifyItem += On_BagNotifyItem;
        MenuObject.Instance.onCardEnhanceFail += onCardEnhanceFail;
	}

	private void RemoveMenuObject()
	{
		MenuObject.Instance.onBagNotifyItem -= On_BagNotifyItem;
        MenuObject.Instance.onCardEnhanceFail -= onCardEnhanceFail;
	}

	private void Init()
	{
        InitDevilFruitItem();
        InitDelegate();
	}

    private void InitDelegate()
    {
        for(int i = 0; i < m_DevilFruitItem.Count; i++)
		{
            m_DevilFruitItem[i].onClickExpItem += onClickExpItem;
		}
    }

    private void InitDevilFruitItem()
    {
        // Builds fifteen consecutive item IDs, 20001 through 20015, matched to slots by index.
        List<int> DevilBloods = new List<int>();
        for (int i = 0; i < 15; i++)
        {
           DevilBloods.Add(20001 + i);
        }

        for(int i = 0; i < m_DevilFruitItem.Count; i++)
        {
            if(i < DevilBloods.Count)
            {
                m_DevilFruitItem[i].gameObject.SetActive(true);
                m_DevilFruitItem[i].Set(DevilBloods[i]);
            }
            else
            {
                m_DevilFruitItem[i].gameObject.SetActive(false);
                m_DevilFruitItem[i].Set(-1);
            }
        }
    }

	private void InitInfo()
	{
        InitDevilBloodLocData();
        InitDevilBloodLocInfo();
	}

    private void InitDevilBloodLocData()
    {
        // Clear must come first because Dictionary.Add throws on a duplicate key, and this runs
        // again on every Set, including the one after an enhance failure.
        CardEnhanceInfo.Clear();
        CardEnhanceInfo.Add(DevilBloods_ATK, m_CardInfo.ATK_Enhance);
        CardEnhanceInfo.Add(DevilBloods_MATK, m_CardInfo.MATK_Enhance);
        CardEnhanceInfo.Add(DevilBloods_DEF, m_CardInfo.DEF_Enhance);
        CardEnhanceInfo.Add(DevilBloods_MDEF, m_CardInfo.MDEF_Enhance);
        CardEnhanceInfo.Add(DevilBloods_HP, m_CardInfo.HP_Enhance);
    }

    /// <summary>
    /// Each label shows the current value and, in a green NGUI colour tag, the maximum, both with
    /// two decimals. For example, current 12.5 and max 40 give "12.50[00ff00](40.00)[-]". A label
    /// is cleared if its type is missing from CardEnhanceInfo.
    /// </summary>
    private void InitDevilBloodLocInfo()
    {
        if(CardEnhanceInfo.ContainsKey(DevilBloods_ATK))
        {
            float _MaxNum = CardTool.GetDevilBloodMaxAddNum_Type(DevilBloods_ATK, m_CardInfo);
            float _CurNum = CardEnhanceInfo[DevilBloods_ATK];
            if (_CurNum >= _MaxNum)
            {
                m_ATKLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
            else
            {
                m_ATKLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
        }
        else
        {
            m_ATKLabNum.text = string.Empty;
        }

        if (CardEnhanceInfo.ContainsKey(DevilBloods_MATK))
        {
            float _MaxNum = CardTool.GetDevilBloodMaxAddNum_Type(DevilBloods_MATK, m_CardInfo);
            float _CurNum = CardEnhanceInfo[DevilBloods_MATK];
            if (_CurNum >= _MaxNum)
            {
                m_MATKLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
            else
            {
                m_MATKLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
        }
        else
        {
            m_MATKLabNum.text = string.Empty;
        }


        if (CardEnhanceInfo.ContainsKey(DevilBloods_DEF))
        {
            float _MaxNum = CardTool.GetDevilBloodMaxAddNum_Type(DevilBloods_DEF, m_CardInfo);
            float _CurNum = CardEnhanceInfo[DevilBloods_DEF];
            if (_CurNum >= _MaxNum)
            {
                m_DEFLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
            else
            {
                m_DEFLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
        }
        else
        {
            m_DEFLabNum.text = string.Empty;
        }

        if (CardEnhanceInfo.ContainsKey(DevilBloods_MDEF))
        {
            float _MaxNum = CardTool.GetDevilBloodMaxAddNum_Type(DevilBloods_MDEF, m_CardInfo);
            float _CurNum = CardEnhanceInfo[DevilBloods_MDEF];
            if (_CurNum >= _MaxNum)
            {
                m_MDEFLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
            else
            {
                m_MDEFLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
        }
        else
        {
            m_MDEFLabNum.text = string.Empty;
        }


        if (CardEnhanceInfo.ContainsKey(DevilBloods_HP))
        {
            float _MaxNum = CardTool.GetDevilBloodMaxAddNum_Type(DevilBloods_HP, m_CardInfo);
            float _CurNum = CardEnhanceInfo[DevilBloods_HP];
            if (_CurNum >= _MaxNum)
            {
               m_HPLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
            else
            {
                m_HPLabNum.text = string.Format("{0:N2}[00ff00]({1:N2})[-]", _CurNum, _MaxNum);
            }
        }
        else
        {
            m_HPLabNum.text = string.Empty;
        }
    }

    private void ResetCardExpInfo(int _ID, float AddAttribute)
    {
        // Preview of the pending batch: the card's own value for the item's stat type plus the
        // summed gain. A type not in the dictionary leaves values unchanged, but the labels are
        // still redrawn.
        int _AddType = CardTool.GetDevilBloodAddType(_ID);
        if(CardEnhanceInfo.ContainsKey(_AddType))
        {
            CardEnhanceInfo[_AddType] = CardTool.GetDevilBloodMyCardNum(_AddType, m_CardInfo) + AddAttribute;
        }

        InitDevilBloodLocInfo();
    }

    private void ResetMaxAttribute(int _ID)
    {
        // For example, a maximum of 40 with the card already at 30 leaves 10 of room.
        MaxAddAttribute = CardTool.GetDevilBloodMaxAddNum(_ID, m_CardInfo);
        int _AddType = CardTool.GetDevilBloodAddType(_ID);
        MaxAddAttribute = MaxAddAttribute - CardTool.GetDevilBloodMyCardNum(_AddType, m_CardInfo);
    }

    private void UpgradePop(PopupEndResult _Result)
    {

    }

    public void On_BagNotifyItem(int BagID, int BagSlot)
	{
		// Only bank bag changes are forwarded to the slots.
		if (BagID == GameEnum.BAG_BANK)
		{
            for(int i = 0; i < m_DevilFruitItem.Count; i++)
            {
                m_DevilFruitItem[i].On_BagNotifyItem(BagID, BagSlot);
            }
		}
	}

    private void onCardEnhanceFail()
    {
        // Re-running Set with the stored card rebuilds CardEnhanceInfo from the card, dropping any
        // preview values.
        Set(m_CardInfo);
    }

    private void On_HideAllBtn()
    {
        for(int i = 0; i < m_DevilFruitItem.Count; i++)
        {
            m_DevilFruitItem[i].HideBtn();
        }
    }

    private void UpdateDevilFruit()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the wait is measured in real seconds.
        if (OnClickLastTime <= -1) return;

        if (OnClickFlag 
            && OnClickIndex > 0 
            && Time.realtimeSinceStartup - OnClickLastTime >= OnClickIntervalTime 
            && m_BaseUseItemInfo != null)
        {
            RequestTool.Request_UseDevilFruit(m_CardInfo, CollectionDevilFruit());
            OnClearClick();
        }
    }

    private vectorSDevilFruitInfos CollectionDevilFruit()
    {
        vectorSDevilFruitInfos battleInfos = new vectorSDevilFruitInfos();

        // A single entry taken from the clicked item's bank slot; the count is the click total
        // capped at the stack size, so 7 clicks on a stack of 5 send 5.
        uint BagSlot = (uint)m_BaseUseItemInfo.BagSlot;
        uint Count = (uint)OnClickIndex;

        SDevilFruitInfo devilInfo = new SDevilFruitInfo();
        devilInfo.srcbagID = (byte)GameEnum.BAG_BANK;
        devilInfo.srcslot = BagSlot;
        if(Count >= m_BaseUseItemInfo.Count)
        {
            Count = (uint)m_BaseUseItemInfo.Count;
        }

        devilInfo.count = Count;
        battleInfos.Add(devilInfo);

        return battleInfos;
    }

    private void OnClearClick()
    {
        AddAttributeNum = 0;
        tmpAddAttribute = 0;
        // Setting -1 here is what stops Update from sending the same batch again.
        OnClickLastTime = -1;
        OnClickFlag = false;
        OnClickIndex = 0;
        m_BaseUseItemInfo = null;
        On_HideAllBtn();
    }

    private void onClickExpItem(CardItem_ExpItem _Item)
    {
        // Clicking a different item first sends and clears the batch for the previous one, so a
        // request only ever carries one item.
        if (OnClickIndex > 0 && m_BaseUseItemInfo != null && m_BaseUseItemInfo.ID != _Item.Info.ID)
        {
            RequestTool.Request_UseDevilFruit(m_CardInfo, CollectionDevilFruit());
            OnClearClick();
        }

        // Each click restarts the interval timer, so the batch is sent only after clicking pauses.
        OnClickFlag = true;
        OnClickLastTime = Time.realtimeSinceStartup;
        OnClickIndex++;
        m_BaseUseItemInfo = _Item.Info;
        ResetMaxAttribute(_Item.Info.ID);

        // With none in the bag on the first click, the batch is dropped and the item's tooltip
        // dialog opens instead.
        if(_Item.BagNum() == 0 && OnClickIndex == 1)
        {
            OnClearClick();

            PanelManagerCtrl.ShowDialog("Tooltips_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_Tooltips>("Tooltips_Dlg").Set(_Item.Info.ID, false);
        }
        else
        {
            float _AddAttribute = CardTool.GetDevilBloodSingleAddNum(_Item.Info.ID);
            int _BagNum = _Item.Info.Count;

            tmpAddAttribute += _AddAttribute;
            AddAttributeNum++;
            // Once clicks reach the stack size, the slot is shown with zero left and the batch
            // goes out at once. With a stack of 3, the third click sends it.
            if (AddAttributeNum >= _BagNum)
            {
                AddAttributeNum = _BagNum;

                _Item.ResetCardExpNum(_BagNum - AddAttributeNum);
                RequestTool.Request_UseDevilFruit(m_CardInfo, CollectionDevilFruit());
                OnClearClick();
                return;
            }
            else
            {
                if (tmpAddAttribute - _AddAttribute >= MaxAddAttribute)
                {
                    Debug.LogError("超了");
                }
                else
                {
                    // Otherwise the slot shows what would remain; with a stack of 5 after 2 clicks
                    // it shows 3.
                    _Item.ResetCardExpNum(_BagNum - AddAttributeNum);
                }
            }

            // Reaching the remaining room also sends at once. With 10 of room and a gain of 4 per
            // item, the third click reaches 12 and sends.
            if (tmpAddAttribute >= MaxAddAttribute)
            {
                RequestTool.Request_UseDevilFruit(m_CardInfo, CollectionDevilFruit());
                OnClearClick();
                return;
            }
            else
            {
                // Below the cap, the labels show the preview and the batch keeps waiting for the
                // timer.
                ResetCardExpInfo(_Item.Info.ID, tmpAddAttribute);
                return;
            }


        }
    }

	public void Set(CardInfo _Info)
	{
        // Fragment cards are ignored, and the previously set card and its labels stay in place.
        if(_Info.IsFragment)
        {
            return;
        }

		m_CardInfo = _Info;
		InitInfo();
	}
}
