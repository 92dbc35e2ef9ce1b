/*
 * Dialog shown after a card levels up. It shows the new card and its level, and fills a fixed set
 * of comparison rows with old and new values for chosen property indices, hiding the rows left
 * over. Both close buttons and the back input destroy the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardLevelUp : MonoBehaviour {

    [SerializeField]
    private PlayVfxItem m_Vfx;

    [SerializeField]
    private List<CompareCardInfo_Single> m_CardInfoSingleList;

    [SerializeField]
    private Cardholder m_CardHolder;

    [SerializeField]
    private NGUILabel m_LevelLab;

    [SerializeField]
    private GameObject m_Content;

    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_CloseBtn_1;

    /// <summary>
    /// Property indices allowed in the list; InitInfoType appends 0, 1, 2, 4 and 5 to it.
    /// </summary>
    [SerializeField]
    private List<int> m_Type = new List<int>();

	// Use this for initialization
    void Start () 
    {
        InputManager.Instance.Register(OnPopCloseDelegate);

        Init();
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(OnPopCloseDelegate);
    }

    private void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_CloseBtn_1.AddClickDelegate(CloseDelegate);

        if (m_Vfx != null)
        {
            m_Vfx.StartVfx();
        }
        
    }

    private void InitInfo(CardInfo _OldInfo, CardInfo _NewInfo)
    {
        InitInfoType();

        int _Index = 0;
        // Property indices are scanned only up to the number of rows, and each match fills the
        // next free row. Example: with 6 rows and positive values at indices 0, 1 and 4, rows 0 to
        // 2 are used.
        for (int i = 0, max = m_CardInfoSingleList.Count; i < max; i++)
        {
            float _NewValue = _NewInfo.GetPropInfo(i);
            if (_NewValue > 0.000001 && m_Type.Contains(i))
            {
                m_CardInfoSingleList[_Index].gameObject.SetActive(true);

                m_CardInfoSingleList[_Index].Set(CardTool.PropDesInfo(i), _OldInfo.GetPropInfoFormat(i), _NewInfo.GetPropInfoFormat(i));
                // The background flag comes from the property index, not the row: even indices
                // pass true.
                m_CardInfoSingleList[_Index].HideBG((i + 1) % 2 == 1 ? true : false);

                _Index++;
            }

        }

        // Rows after the last filled one are hidden.
        for (int i = _Index, max = m_CardInfoSingleList.Count; i < max; i++)
        {
            m_CardInfoSingleList[i].gameObject.SetActive(false);
        }
    }

    private void CloseDelegate(UnityEngine.GameObject _Obj)
    {
        OnPopCloseDelegate();
    }

    private void OnPopCloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }


    public void Set(CardInfo _OldInfo, CardInfo _NewInfo)
    {
        m_CardHolder.Set(_NewInfo);

        m_LevelLab.text = string.Format(StringLoc.Loc("UI_LV"), _NewInfo.Level);

        InitInfo(_OldInfo, _NewInfo);
    }

    private void InitInfoType()
    {
        m_Type.Add(0);
        m_Type.Add(1);
        m_Type.Add(2);
        m_Type.Add(4);
        m_Type.Add(5);
    }
}
