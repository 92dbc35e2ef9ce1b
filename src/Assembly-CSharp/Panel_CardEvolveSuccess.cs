/*
 * Result dialog after a card evolves. It starts a visual effect, shows the old and new cards in
 * holders, and lists each property the new card has with its old and new values. It also renders
 * the new card's model into a texture through a ModelUICamera, which OnDestroy destroys. The list
 * and the model appear only after Set is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardEvolveSuccess : MonoBehaviour {

    [SerializeField]
    private PlayVfxItem m_Vfx = null; 

    [SerializeField]
    private NGUITexture m_CardTexture = null;

    [SerializeField]
    private TweenScale m_Tween = null;

    [SerializeField]
    private Cardholder m_OldHolder = null;

    [SerializeField]
    private Cardholder m_NewHolder = null;

    [SerializeField]
    private CompareCardInfo_Single m_PrefabItem;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private XUIButton m_CloseBtn = null;

    private List<CompareCardInfo_Single> m_ProInfoList; 

    CardInfo m_NewCardInfo;
    CardInfo m_OldCardInfo;

    ModelUICamera m_ModelUICamera;

	// Use this for initialization
    void Start () 
    {
        InputManager.Instance.Register(PopCloseDelegate);
        Init();
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(PopCloseDelegate);
        if (m_ModelUICamera != null)
        {
            Destroy(m_ModelUICamera.gameObject);
        }
    }

    private void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);

        m_Vfx.StartVfx();
    }

    private void InitInfo()
    {
        int _MaxRow = 16;
        int _Row = 0;
        // Checks property indices 0 to 15; a property gets a row only when the new card's value is
        // above a tiny epsilon, so properties at zero are skipped.
        for (int i = 0; i < _MaxRow; i++)
        {
            if (m_NewCardInfo.GetPropInfo(i) > 0.00001f)
            {
                GameObject _Go = NGUITools.AddChild(m_Grid.gameObject, m_PrefabItem.gameObject);

                CompareCardInfo_Single _SingleItem = _Go.GetComponent<CompareCardInfo_Single>();

                _SingleItem.Set(CardTool.PropDesInfo(i), m_OldCardInfo.GetPropInfoFormat(i), m_NewCardInfo.GetPropInfoFormat(i));
                // The parity comes from the count of added rows, not from the property index, so
                // backgrounds alternate even when indices are skipped: rows 0, 2 and 4 pass true.
                _SingleItem.HideBG(_Row % 2 == 0 ? true : false);

                _Row++;
            }
        }

        InitModel();
    }

    private void InitModel()
    {
        m_ModelUICamera = ModelUICamera.Create(m_NewCardInfo.Data.ModelID);
        m_ModelUICamera.SetHolder(m_CardTexture);
    }

    private void CloseDelegate(UnityEngine.GameObject _Obj)
    {
        PopCloseDelegate();
    }

    private void PopCloseDelegate()
    {
        // Closing destroys the dialog through the tween-based destroy with m_Tween.
        PanelManagerCtrl.DestroyTweenDialog(this.gameObject.name, m_Tween);
    }

    public void Set(CardInfo _Old, CardInfo _New)
    {
        m_NewCardInfo = _New;
        m_OldCardInfo = _Old;

        m_OldHolder.Set(_Old);
        m_NewHolder.Set(_New);

        InitInfo();
    }
}
