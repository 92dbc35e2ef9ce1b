/*
 * Shows the stages of a base map. Set stores the base map ID, fills in the map name and starts a
 * coroutine that adds one radio item per stage, 0.1 seconds apart. Clicking a stage fills the
 * detail and sweep views; a pre-click check stops locked stages and shows a tip instead. Menu
 * events are subscribed in Start and removed in OnDestroy. Sweep results open the sweep result
 * dialog, a level up is remembered for that dialog, and a hide request moves the panel off screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_Dungeon : MonoBehaviour 
{
    //扫荡遮挡Box
    [SerializeField]
    private SweepItem                   m_SweepItem;

    //buttom Tween
    [SerializeField]
    private TweenScale                  m_Tween;
    //副本
    [SerializeField]
    private MapBaseDetailInfoItem       m_DetailInfo;

    [SerializeField]
    private XUIButton                   m_CloseBtn;

    [SerializeField]
    private XUIButton                   m_BGCloseBtn;

    [SerializeField]
    private NGUILabel                   m_MapName;

    [SerializeField]
    private BaseMapInfoItem             m_MapPrefab;

    [SerializeField]
    private NGUIGrid                    m_Grid;

    [SerializeField]
    private NGUIDraggablePanel          m_DragPanel;

	/// <summary>
	/// Set by the level-up event; the next sweep result passes it to the result dialog and then
	/// clears it.
	/// </summary>
	private bool                        m_LevelUpFlag;

    /// <summary>
    /// Base map whose stages are listed. Init only wires the buttons, so the list and name appear
    /// only after Set.
    /// </summary>
    private int                         m_BaseMapID;

    private void Start()
    {
		MenuObject.Instance.onPVEMaxCountShowPopUp += onPVEMaxCountShowPopUp;
		MenuObject.Instance.onSupperSweepMap += onSupperSweepMap;
		MenuObject.Instance.onSweepMap += onSweepMap;
		MenuObject.Instance.onHidePanel += onHidePanel;
		MenuObject.Instance.onLevelUp += OnLevelUp;

        Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onPVEMaxCountShowPopUp -= onPVEMaxCountShowPopUp;
        MenuObject.Instance.onSupperSweepMap -= onSupperSweepMap;
        MenuObject.Instance.onSweepMap -= onSweepMap;
        MenuObject.Instance.onHidePanel -= onHidePanel;
        MenuObject.Instance.onLevelUp -= OnLevelUp;
    }

    private void Init()
    {
        InitDelegate();
    }

    private void InitInfo()
    {
		StartCoroutine(InitInfoCreateItem());

        InitInfoMapName();
    }

    private void InitInfoMapName()
    {
		m_MapName.text = MapTool.MapName(m_BaseMapID);
    }

    
    private void InitDelegate()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);

        m_BGCloseBtn.AddClickDelegate(CloseDelegate);
    }

    private void CloseDelegate(GameObject _Obj)
    {

        OnPopCloseDelegate();
    }

    private void OnPopCloseDelegate()
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_Tween);
    }

    private IEnumerator InitInfoCreateItem()
    {
		yield return null;

        List<int> mapIDList = MapTool.GetSomeBaseMapList(m_BaseMapID);

        int index = 0;
        for(int i = 0; i < mapIDList.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_MapPrefab.gameObject);
            BaseMapInfoItem item = obj.GetComponent<BaseMapInfoItem>();
            item.Set(mapIDList[i]);
            obj.name = string.Format("{0:00000000}", mapIDList[i]);

            XUIButton btn = item.GetComponent<XUIButton>();
            NGUICheckbox check = obj.GetComponent<NGUICheckbox>();
            // All items share the grid as their radio root, so checking one unchecks the others.
            check.radioButtonRoot = m_Grid.gameObject.transform;

            btn.AddClickDelegate(OnClickSmallPveItemDelegate);
            // The pre-responder handles locked stages by marking the click invalid.
            btn.AddPreResponder(OnPreClickSmallPveItemDelegate);

            // Event map ID of the base map; the stage matching it is selected.
            int passID = MapTool.GetEventMapID(m_BaseMapID);

            // The first stage is selected by default, and a later stage equal to passID selects
            // again, so the last selection wins. For example, stages 101, 102, 103 with passID 102
            // end with 102 checked and shown in the detail view.
            if(i==0)
            {
                index = i;
                OnClickSmallPveItemDelegate(obj);
                check.isChecked = true;
            }

            if(passID==mapIDList[i])
            {
                index = i;
                OnClickSmallPveItemDelegate(obj);
                check.isChecked = true;
            }

			m_Grid.Reposition();

            // One stage every 0.1 s. Repositioning after each add keeps the growing grid laid out.
            yield return new WaitForSeconds(0.1f);
        }

		m_Grid.Reposition();
    }

    private void OnClickSmallPveItemDelegate(GameObject _Obj)
    {
        // The detail and sweep views are filled only when the item's IsEmpty returns true.
        BaseMapInfoItem item = _Obj.GetComponent<BaseMapInfoItem>();
        if (item.IsEmpty())
        {
            m_DetailInfo.Set(item.MapID(), gameObject.name);
            m_SweepItem.Set(item.MapID());
        }
    }

    private void OnPreClickSmallPveItemDelegate(GameObject _Obj)
    {
        BaseMapInfoItem item = _Obj.GetComponent<BaseMapInfoItem>();
        // For a locked stage, clears PreClickValid and shows the lock tip for that map.
        if (!MapTool.IsUnlockMap(item.MapID()))
        {
            _Obj.GetComponent<XUIButton>().PreClickValid = false;
            MapTool.LockMapTips(item.MapID());
        }
    }

    private void onPVEMaxCountShowPopUp()
    {
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGS_HaveReachPveMapMaxCount"));
    }

    /// <summary>
    /// Super sweep results already arrive as vectorSweepReward lists. They go straight to the
    /// result dialog along with the level-up flag, which is then cleared.
    /// </summary>
    private void onSupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward Sreward)
    {
        PanelManagerCtrl.ShowDialog("SweepMatchEnd_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").Set(reward, Sreward, mapID);
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").SetFlag(m_LevelUpFlag);
		m_LevelUpFlag = false;
    }

    private void onSweepMap(int mapID, vectorRewardItems reward, vectorRewardItems Sreward)
    {
        // A normal sweep gives one reward list each. Each list is wrapped in a one-element
        // vectorSweepReward so the same result dialog can show it.
        vectorSweepReward tVector = new vectorSweepReward();
        tVector.Add(reward);

        vectorSweepReward tMirrorVector = new vectorSweepReward();
        tMirrorVector.Add(Sreward);

        PanelManagerCtrl.ShowDialog("SweepMatchEnd_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").Set(
            tVector,
            tMirrorVector,
            mapID);

        PanelManagerCtrl.GetDialogComponent<Panel_SweepMatchEnd>("SweepMatchEnd_Dlg").SetFlag(m_LevelUpFlag);
        m_LevelUpFlag = false;
    }

    private void onHidePanel(bool Flag)
    {
        // true puts the panel at 0 on x and y; false moves it to -6000 on both axes, out of view.
        // z is kept either way.
        float x = Flag ? 0 : -6000.0f;

        gameObject.transform.localPosition = new Vector3(x, x, gameObject.transform.localPosition.z);
    }

	private void OnLevelUp()
	{
		m_LevelUpFlag = true;
	}

    public void Set(int _MapID)
    {
        m_BaseMapID = _MapID;

        InitInfo();
    }
}
