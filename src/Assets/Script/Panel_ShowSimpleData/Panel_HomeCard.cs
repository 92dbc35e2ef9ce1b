/*
 * Runs the card screen. The panel scales in through a tween started in Awake. Back navigation
 * comes either from the button or from InputManager's back input, and both resolve the target
 * panel from TempData, then from SetBackPanelName, then from Home_Panel. Split/compose
 * acknowledgements for the card bag are passed on to m_CardShow, and both registrations are undone
 * in OnDestroy.
 */
using UnityEngine;

public class Panel_HomeCard : MonoBehaviour {

    [SerializeField]
    private TweenScale m_TweenScale;
    [SerializeField]
    private LobbyCardShow m_CardShow;
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_MyMaresBtn;
    [SerializeField]
    private XUIButton m_MegreBtn;

    private string m_BackPanelName = string.Empty;
    /// <summary>
    /// The tween is enabled in Awake, before Start, so the scale-in begins with the panel's first
    /// frame.
    /// </summary>
    private void Awake()
    {
        OpenScalePanel();
    }

    private void Start()
    {
        AddMenuObject();
        Init();
    }

    private void OnDestroy()
    {
        RemoveMenuObject();
    }

    private void AddMenuObject()
    {
        // Registering with InputManager lets a back input other than the button run the same
        // navigation. The matching UnRegister call is in RemoveMenuObject.
        InputManager.Instance.Register(OnPopBackDelegate);
        MenuObject.Instance.onsplitComposeCardAck += onsplitComposeCardAck;
        MenuObject.Instance.onsplitComposeAck += onsplitComposeAck;
    }

    private void RemoveMenuObject()
    {
        InputManager.Instance.UnRegister(OnPopBackDelegate);
        MenuObject.Instance.onsplitComposeCardAck -= onsplitComposeCardAck;
        MenuObject.Instance.onsplitComposeAck -= onsplitComposeAck;
    }

    private void OpenScalePanel()
    {
        m_TweenScale.enabled = true;
        m_TweenScale.onFinished += onFinished;
    }

    /// <summary>
    /// Once the tween finishes, the tweened object's scale is set to exactly 1.
    /// </summary>
    private void onFinished(NGUITweener _Tween)
    {
        _Tween.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    private void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_MyMaresBtn.AddClickDelegate(MyMaresDelegate);
        m_MegreBtn.AddClickDelegate(FuseDelegate);
    }

    #region inner delegate

    private void MyMaresDelegate(GameObject _Obj)
    {

    }

    private void FuseDelegate(GameObject _Obj)
    {
        
    }

    private void BackDelegate(GameObject _Obj)
    {
        OnPopBackDelegate();
    }

    private void OnPopBackDelegate()
    {//判斷回到哪個面板.
        // The TempData entry is consumed on the first back press. Its name stays in
        // m_BackPanelName, so later presses go to the same panel.
        if (TempData.GlobalDatas.HaveData("TopUIBackPanel"))
        {
            m_BackPanelName = (string)TempData.GlobalDatas.GetData("TopUIBackPanel");
            TempData.GlobalDatas.RemoveData("TopUIBackPanel");
        }
        if (m_BackPanelName == string.Empty)
        {
            PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
        }
        else
        {
            PanelManagerCtrl.BringIn(m_BackPanelName, SwitchType.None);
        }
    }

    #endregion

    #region delegate packet
    /// <summary>
    /// Only acknowledgements for the card bag reach m_CardShow. The uint slots are cast to int for
    /// it.
    /// </summary>
    private void onsplitComposeCardAck(byte bagID, uint slot, uint newSlot)
    {
        if(bagID == GameEnum.BAG_CARD)
        {
            m_CardShow.onsplitComposeCardAck((int)slot, (int)newSlot);
        }
    }

    private void onsplitComposeAck(byte bagID, uint slot)
    {

    }
    #endregion

    /// <summary>
    /// Sets the panel that back navigation returns to. A TempData entry still overrides it at the
    /// moment back is pressed.
    /// </summary>
    public void SetBackPanelName(string tName)
    {
        m_BackPanelName = tName;
    }
}
