/*
 * Lists the cards that can be sent for employment, sorted with CardTool.CardSort, in a selection
 * panel capped at the team maximum. Each selection change is forwarded to any onSelectCardDelegate
 * subscriber as that card's info. The back button closes the dialog with its scale tween.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Panel_EmployCardSet : MonoBehaviour 
{
    //根对象
    [SerializeField]
    private TweenScale  m_TweenPanel;

    //返回按钮
	[SerializeField]
	private XUIButton   m_BackBtn;

    //卡牌选择界面
    [SerializeField]
    private CardSelectPanel m_CardSelectPanel;

    private void Start()
    {
        m_BackBtn.AddClickDelegate(CancelDelegate);

        Init();
    }

    private void Init()
    {
        InitCardSelect();
    }

    private void InitCardSelect()
    {
        m_CardSelectPanel.onSelectBound += OnSelectBound;

        List<CardInfo> cardInfoList = CardTool.EmployCanSendCards();
        cardInfoList.Sort(CardTool.CardSort);

        m_CardSelectPanel.MaxSelect = GameEnum.TeamMaxNum;
        m_CardSelectPanel.Init(cardInfoList);
    }

    public delegate void OnSelectCardDelegate(CardInfo _Info);
    public event OnSelectCardDelegate onSelectCardDelegate;

    /// <summary>
    /// Runs for both selecting and deselecting. isSelect is ignored, so listeners get the same card
    /// info either way.
    /// </summary>
    private void OnSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        if (onSelectCardDelegate != null)
        {
            onSelectCardDelegate(tDs.Card.Info);
        }
    }

    private void CancelDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }
}
