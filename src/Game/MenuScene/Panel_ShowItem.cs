/*
 * Shows a popup dialog that lists items in a grid under a title. Awake starts an opening scale
 * tween, and Start wires the two buttons. Callers fill the dialog through one of the public Set
 * overloads. The background button and the right button both close the dialog through
 * PanelManagerCtrl. The right button also raises OnOkClick after the close is requested.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Linq;


public class Panel_ShowItem : MonoBehaviour 
{
    public delegate void OnSelectDlgClick();
    /// <summary>
    /// Raised only by the right button, after the close request has already been made.
    /// </summary>
    public event OnSelectDlgClick OnOkClick;

    [SerializeField]
    private TweenScale m_Tween;
    [SerializeField]
    private NGUILabel m_TitleLab;
    
    [SerializeField]
    private NGUILabel m_OkLabel;

    [SerializeField]
    private XUIButton m_RightBtn;
    [SerializeField]
    private XUIButton m_BGBackBtn;

    [SerializeField]
    private NGUITable m_Grid;

    [SerializeField]
    private BaseBagHolder m_PrefabItem;

    private List<BaseBagHolder> m_SelectItems = new List<BaseBagHolder>();
    private int CanSelectMax = 1;

    /// <summary>
    /// Runs when the panel is instantiated, so the opening tween starts before any Set call.
    /// </summary>
    void Awake() {

        OpenScalePanel();
    }
    // Use this for initialization
    void Start()
    {
        Init();
                
    }
    
    void OnDestroy()
    {
    }

    void Init()
    {
        InitDelegate();
    }

    /// <summary>
    /// Each ID adds one new child holder to the grid, and the previous children stay in place, so a
    /// second Set call adds to the existing entries.
    /// </summary>
    void InitInfo(List<int> _IDList)
    {
        for (int i = 0; i < _IDList.Count; i++)
        {
            if (i < _IDList.Count)
            {
                BaseUseItemInfo Info = PlayerInfoDataTool.GetInfo(_IDList[i]);
                GameObject tItem = NGUITools.AddChild( m_Grid.gameObject, m_PrefabItem.gameObject);
                BaseBagHolder holder = tItem.GetComponent<BaseBagHolder>();
                holder.Set(Info, true);
            }
        }
    }
	
    void InitInfo(vectorRewardItems reward) 
    {
		for (int i = 0; i < reward.Count; i++) {
			if (i < reward.Count)
			{
                SRewardItem item = (SRewardItem)reward[i];
                // Unlike the ID-list overload, this passes each reward's count along with its ID.
                BaseUseItemInfo Info = PlayerInfoDataTool.GetInfo(item.itemID, item.count);
                GameObject tItem = NGUITools.AddChild(m_Grid.gameObject, m_PrefabItem.gameObject);
                BaseBagHolder holder = tItem.GetComponent<BaseBagHolder>();
                holder.Set(Info, true);
			}
		}
    }

    void InitInfo(VectorStarRewardData reward) 
    {
        for (int i = 0; i < reward.Count; i++) {
			if (i < reward.Count)
			{
			}
		}
    }

    void InitDelegate()
    {
        m_RightBtn.AddClickDelegate(RightDelegate);
        m_BGBackBtn.AddClickDelegate(CloseDelegate);
    }

    void InitInfoTitle(string _Title)
    {
        m_TitleLab.text = _Title;
    }

    void InitInfoBtnLabel(string _Label)
    {
        m_OkLabel.text = _Label;
    }

    void OnPopDelegate()
    {
        // Passes the GameObject's name together with the tween, so the panel must keep the name it
        // was opened under.
        PanelManagerCtrl.DestroyTweenDialog(this.gameObject.name, m_Tween);
    }

    void OpenScalePanel()
    {
        m_Tween.enabled = true;
        m_Tween.onFinished += new NGUITweener.OnFinished( onFinished );
    }

    void onFinished(NGUITweener _Tween)
    {
        // Sets the scale to exactly 1 when the tween finishes, so the panel ends at full size.
        _Tween.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    void CloseDelegate( GameObject _Obj )
    {
        OnPopDelegate();
    }

    void RightDelegate( GameObject _Obj )
    {
        OnPopDelegate();

        // The event is null when no handler is attached, so it is checked before it is raised.
        if (OnOkClick != null)
        {
            OnOkClick();
        }
    }

    public void Set(List<int> _IDList, string _title)
    {
        InitInfoTitle(_title);
        InitInfo(_IDList);
        // The button text falls back to the localized "OK" string.
        InitInfoBtnLabel( StringLoc.Loc("OK") );
    }

    public void Set(vectorRewardItems reward, string _title)
    {
        InitInfoTitle(_title);
        InitInfo(reward);
        InitInfoBtnLabel( StringLoc.Loc("OK") );
    }
    public void Set(vectorRewardItems reward, string _title, string _Ok)
    {
        InitInfoTitle(_title);
        InitInfo(reward);
        // This text is shown exactly as the caller gives it, without passing through StringLoc.
        InitInfoBtnLabel(_Ok);
    }
}
