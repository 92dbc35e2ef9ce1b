/*
 * Shows a newly obtained card. Set fills the prompt and title from whether cardId is in
 * PlayerInfoDataTool.m_OldCard. If the card has data, it sets the job and attack icons. For a card
 * that is not a fragment, it also renders the model through a ModelUICamera into m_RoleModel and
 * lights the rarity stars. The panel owns that camera object: it is replaced on each Set and
 * destroyed with the panel. Closing calls onClickClose first, then destroys the dialog by this
 * GameObject's name.
 */
using UnityEngine;

public class Panel_NewCard : MonoBehaviour
{
	public delegate void OnClickClose();
	
	public OnClickClose onClickClose;
	
	[SerializeField]
	private NGUIGrid m_Grid;
	
    [SerializeField]
    private NGUILabel m_CardName;
	
    [SerializeField]
    private NGUITexture m_RoleModel;
	
    [SerializeField]
    private NGUISprite m_Hurt;
	
	[SerializeField]
    private NGUILabel m_HurtName;

    [SerializeField]
    private NGUISprite m_Job;

    [SerializeField]
    private XUIButton m_CloseBtn;
	
	[SerializeField]
    private NGUILabel m_Prompt;

    [SerializeField]
	private GameObject m_Title;

    [SerializeField]
    private System.Collections.Generic.List<NGUISprite> m_StarList = new System.Collections.Generic.List<NGUISprite>();
	
	/// <summary>
	/// Only created for non-fragment cards, so it can stay null; at most one exists because the old
	/// one is destroyed before each replacement and in OnDestroy.
	/// </summary>
	private ModelUICamera roleCamera;
	
	private void Start()
	{
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
	}
	
	private void Update()
	{
        
	}
	
	private void OnDestroy()
	{
		if(roleCamera != null)
		{
			GameObject.DestroyObject(roleCamera.gameObject);
		}
	}

    public void Set(int cardId)
    {
		// Prompt and title are set before the data check, so they apply even when cardId has no
		// CardData entry and the method returns early.
		if(PlayerInfoDataTool.m_OldCard.ContainsKey(cardId))
		{
			m_Prompt.text = StringLoc.Loc("UI_NewCard_ChangeToShards");
			NGUITools.SetActive(m_Title,false);
		}
		else
		{
			m_Prompt.text = string.Empty;
			NGUITools.SetActive(m_Title,true);
		}
		
        if(!DataManager.Instance.CardData.ContainsKey(cardId))
        {
            return ;
        }

        CardInfo cInfo = new CardInfo(cardId);
        CardData card = DataManager.Instance.CardData[cardId];
		
		//职业与属性
		m_Job.spriteName = CardTool.CardIconCardType(cInfo);
		m_Hurt.spriteName = CardTool.CardIconAttackType(cInfo);
		m_HurtName.text = CardTool.CardIconAttackType(cInfo);
		
		//碎片不加载模型
		if(!cInfo.IsFragment)
		{
			// Without this, repeated Set calls would leave earlier model cameras alive.
			if(roleCamera != null)
			{
				GameObject.DestroyObject(roleCamera.gameObject);
			}
			roleCamera = ModelUICamera.Create(card.ModelID);
			roleCamera.SetHolder(m_RoleModel);
			
			m_CardName.text = cInfo.CardName;
			
			ShowSatr(card.Rarity);
		}
    }

	void ShowSatr(int star)
	{
		// Activates the first `star` sprites and hides the rest; a star value above the list count
		// simply shows every sprite.
		for(int i=0 ; i<m_StarList.Count ; i++)
		{
			if(i < star)
			{
				NGUITools.SetActive(m_StarList[i].gameObject,true);
			}else{
				NGUITools.SetActive(m_StarList[i].gameObject,false);
			}
		}

		// With no stars the grid keeps its current position.
		if(star == 0)
		{
			return;
		}
		
		// The grid's current local y is kept so only x changes.
		float orignX = m_Grid.transform.localPosition.y;
		
		// Shifts the grid left by half the span of the visible stars to centre them, e.g. star=3
		// and cellWidth=40 give (3-1)/2*40 = 40, so x becomes -40.
		float offsetX = (star-1)/2.0f * m_Grid.cellWidth;
		
		m_Grid.transform.localPosition = new Vector3(-offsetX, orignX, 0);
	}

    void CloseBtnDelegate(GameObject tObj)
    {
		// The listener runs before the dialog is destroyed.
		if(onClickClose != null)
		{
			onClickClose();
		}
		
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }
}
