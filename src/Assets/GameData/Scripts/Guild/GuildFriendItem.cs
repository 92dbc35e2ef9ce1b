/*
 * Lists guild members' hire cards as EmployCardItem children of a grid. Start attaches the
 * hire-card notification and builds one item per card in PlayerInfomation.GuildHireCardMap,
 * skipping the player's own cards unless IsShowMyCard is set. While the static Flag is false,
 * later notifications add or remove single items. Each item's select and can-select events are
 * forwarded through onSelectCard and onCanSelectCard, and employList keeps the items so they can
 * be found again by player and slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildFriendItem : MonoBehaviour 
{
	//true 表示 能点击
	public bool	IsCanClick;

	[SerializeField]
	private	NGUILabel		m_Tips;

	[SerializeField]
	private	NGUIGrid		m_Grid;
	
	[SerializeField]
	private	GameObject		m_PrefabObj;

	//让我能过滤掉自已的 武将  true ：不需要过滤
	public	bool	IsShowMyCard;

	/// <summary>
	/// Passed to every created item's Set.
	/// </summary>
	public	bool	ShowTimeFlag = false;

	//保存这些item 的原因是 我可以 清掉 从借武将的地方进来的 已经借走的武将
	private List<EmployCardItem>	employList = new List<EmployCardItem>();

	#region 

	public delegate void On_SelectCard(bool _IsSelect, CardInfo _Info, long _PlayerID);
	public event On_SelectCard onSelectCard;

	public delegate bool On_CanSelectCard(bool _IsSelect, CardInfo _Info, long _PlayerID);
	public event On_CanSelectCard onCanSelectCard;
	#endregion	

    /// <summary>
    /// Static, so every instance shares it; any instance's OnDestroy resets it to false, and while
    /// it is true hire-card notifications are ignored.
    /// </summary>
    public static bool Flag = false;

	void Start () 
	{
		MenuObject.Instance.onGuildUpdateHireCardNotify +=  new MenuObject.on_GuildUpdateHireCardNotify(On_GuildUpdateHireCardNotify);

		Init();
	}

	void OnDestroy()
	{
		MenuObject.Instance.onGuildUpdateHireCardNotify -=  new MenuObject.on_GuildUpdateHireCardNotify(On_GuildUpdateHireCardNotify);
        Flag = false;
	}

	void Init()
	{
		InitTips();

		InitCreateAllItem();
	}

	void InitTips()
	{
		// Without a tips label nothing is done.
		if(m_Tips == null)
		{
			return;
		}

		// With no clan, the tips panel (the label's parent) shows the level-lock message below
		// OPEN_Guild_LEVEL and the other message otherwise; with a clan it is hidden.
		if(PlayerInfomation.Instance.Clan == null)
		{
			if (PlayerInfomation.Instance.Level < GameEnum.OPEN_Guild_LEVEL) 
			{
				m_Tips.text = string.Format(StringLoc.Loc("tTips_GuildIsLock"), GameEnum.OPEN_Guild_LEVEL);
			}
			else
			{
				m_Tips.text = StringLoc.Loc("UI_InGuild");
			}
			m_Tips.gameObject.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			m_Tips.gameObject.transform.parent.gameObject.SetActive(false);
		}
	}

	void InitCreateAllItem()
	{
		// No clan means no items, and the grid is not repositioned either.
		if(PlayerInfomation.Instance.Clan == null) return;

        if (!Flag)
		{
            // The outer key is the owning player id and the inner values are that player's cards;
            // one item is made per card.
            foreach (var tValue in PlayerInfomation.Instance.GuildHireCardMap)
			{
				MapHireCardInfo hirecardInfo = tValue.Value;
				long ID = tValue.Key;
				//过滤自已
				if(IsShowMyCard || (!IsShowMyCard && PlayerInfomation.Instance.CharacterID != ID) )
				{
					foreach(var ttValue in hirecardInfo)
					{
						SHireCardInfo GuildmemberInfo  = ttValue.Value;
						InitCreateSingleItem(GuildmemberInfo, GetPlayerName(ID), ID);
					}
				}
			}
		}
		else
		{
            bool flag = false;
            if (!flag)
            {
                foreach (var tValue in PlayerInfomation.Instance.GuildHireCardMap)
                {
                    MapHireCardInfo hirecardInfo = tValue.Value;
                    long ID = tValue.Key;
                    //过滤自已
                    if (IsShowMyCard || (!IsShowMyCard && PlayerInfomation.Instance.CharacterID != ID))
                    {
                        foreach (var ttValue in hirecardInfo)
                        {
                            SHireCardInfo GuildmemberInfo = ttValue.Value;
                            InitCreateSingleItem(GuildmemberInfo, GetPlayerName(ID), ID);
                        }
                    }
                }
            }
		}

		// Reposition lays out all children added above in one pass.
		m_Grid.Reposition();
	}

	string GetPlayerName(long _ID)
	{
		// Returns an empty name when there is no clan or the id is not a member.
		if(PlayerInfomation.Instance.Clan == null) return string.Empty;

		if(PlayerInfomation.Instance.Clan.MemberList.ContainsKey(_ID))
		{
			return PlayerInfomation.Instance.Clan.MemberList[_ID].MemberName;
		}
		return string.Empty;
	}

	void InitCreateSingleItem(SHireCardInfo _GuildMemberInfo,  string _PlayerName, long _PlayerID)
	{
		GameObject		childObj		=	NGUITools.AddChild ( m_Grid.gameObject , m_PrefabObj);
		EmployCardItem childItem		=	childObj.GetComponent< EmployCardItem >();
		childItem.Set(_GuildMemberInfo,  _PlayerName,  _PlayerID, ShowTimeFlag);
		if(IsCanClick == true)
		{
		    // With IsCanClick true, OnHideClick is called on each new item.
		    childItem.OnHideClick();
		}

		childItem.onSelectEmply			+=	On_SelectEmploy;
		childItem.onCheckCanSelectEmploy  += onCheckCanSelectEmploy;

		employList.Add(childItem);
	}

	

	void InitCreateSingleItem(SHireCardInfo _GuildMemberInfo,  string _PlayerName, long _PlayerID, bool flag)
	{
		GameObject		childObj		=	NGUITools.AddChild ( m_Grid.gameObject , m_PrefabObj);
		EmployCardItem childItem		=	childObj.GetComponent< EmployCardItem >();
        childItem.Set(_GuildMemberInfo, _PlayerName, _PlayerID, ShowTimeFlag, flag);
		if(IsCanClick == true)
		{
		    childItem.OnHideClick();
		}

		childItem.onSelectEmply			+=	On_SelectEmploy;
		childItem.onCheckCanSelectEmploy  += onCheckCanSelectEmploy;

		employList.Add(childItem);

        if (flag)
        {
            // When flag is set, OnHideClick is called after the item is listed, even if IsCanClick
            // already called it.
            childItem.OnHideClick();
        }
	}
	void RemoveSingleItem(long _PlayerID, SHireCardInfo _GuildMemberInfo )
	{
		for(int i=0; i< employList.Count; i++)
		{
			EmployCardItem childItem =	employList[i];
			// Items match by player id and card slot; only the first match is removed, and the
			// break also keeps the loop off the shortened list.
			if(childItem.IsEqual(_PlayerID,  _GuildMemberInfo.cardInfo.slot))
			{	
				employList.Remove(childItem);

				// Detaching first takes the child out of the grid at once, since Destroy only
				// takes effect at the end of the frame and m_Grid.Reposition runs right after.
				childItem.gameObject.transform.parent = null;
				Destroy(childItem.gameObject);
				break;
			}
		}
	}
	void On_SelectEmploy(bool _IsSelect, CardInfo _Info, long _PlayerID)
	{
		if(onSelectCard != null)
		{
			onSelectCard(_IsSelect, _Info, _PlayerID);
		}
	}

	/// <summary>
	/// Returns false when nothing listens on onCanSelectCard, so selection is refused by default.
	/// </summary>
	bool	onCheckCanSelectEmploy(bool _IsSelect, CardInfo _Info, long _PlayerID)
	{
		if(onCanSelectCard != null)
		{	
			return onCanSelectCard(_IsSelect, _Info, _PlayerID);
		}
		return false;
	}

	public	void onHideSelect(CardInfo _Info)
	{
		// Every item equal to the given card, not just the first, gets OnShowState.
		for(int i=0; i< employList.Count; i++)
		{
			EmployCardItem childItem =	employList[i];
			if(childItem.IsEqual(_Info))
			{	
				childItem.OnShowState();
			}
		}
	}
	public  void On_GuildUpdateHireCardNotify(long _PlayerID, EOpreateType opreateType, SHireCardInfo cardHireInfo)
	{
        if (!Flag)
		{
			// Operation value 3 removes the card's item and 1 adds one, with the same own-card
			// filter as the initial build; other values only reposition.
			if(opreateType.Get() == 3)
			{
				RemoveSingleItem(_PlayerID, cardHireInfo);
			}
			else if(opreateType.Get() == 1)
			{
				if(IsShowMyCard || (!IsShowMyCard && PlayerInfomation.Instance.CharacterID != _PlayerID) )
				{
					InitCreateSingleItem(cardHireInfo, GetPlayerName(_PlayerID), _PlayerID);
				}
			}
			m_Grid.Reposition();
		}

	}
}
