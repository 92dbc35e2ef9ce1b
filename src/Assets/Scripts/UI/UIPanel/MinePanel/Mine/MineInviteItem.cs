/*
 * One selectable player row in a mine invite list. Set shows the portrait, level and name, and
 * keeps the name for callers to read. The select button only notifies onClickSelectBtn.
 */
using UnityEngine;

public class MineInviteItem : MonoBehaviour {

    public delegate void OnClickSelectBtn();
    public OnClickSelectBtn onClickSelectBtn;
    [SerializeField]PlayerIconItem m_PlayerIcon;
    [SerializeField]NGUILabel m_PlayerLv;
    [SerializeField]NGUILabel m_PlayerName;
    [SerializeField]NGUICheckbox m_SelectCheckbox;
    [SerializeField]XUIButton m_SelectBtn;
    [SerializeField]NGUISprite m_Bg;
    /// <summary>
    /// Reads and writes the checkbox directly, so the selection has no separate copy to drift out
    /// of step.
    /// </summary>
    public bool isSelect
    {
        get
        {
            return m_SelectCheckbox.isChecked;
        }
        set
        {
            m_SelectCheckbox.isChecked = value;
        }
    }
    public string PlayerName
    {
        get;
        private set;
    }

	// Use this for initialization
	void Start () {

        m_SelectBtn.AddClickDelegate(SelectBtnDelegate);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Set(int face, uint lv, string name,bool isVisble)
    {
        PlayerName = name;
        m_PlayerIcon.Set(face);
        m_PlayerLv.text = lv.ToString();
        m_PlayerName.text = name;
        NGUITools.SetActive(m_Bg.gameObject, isVisble);
    }
    /// <summary>
    /// The callback carries no arguments, so a listener must know which item it registered on.
    /// </summary>
    void SelectBtnDelegate(GameObject tObj)
    {
        if (onClickSelectBtn != null)
        {
            onClickSelectBtn();
        }
    }
}
