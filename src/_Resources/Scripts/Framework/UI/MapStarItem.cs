/*
 * Shows a map's star progress and three star chests. Set hides the block for a map
 * MapTool.IsUnlockMap rejects; otherwise it builds thresholds at 1x, 2x and 3x the per-step star
 * count, then draws the labels, chest sprites, effects and progress slider. Clicking a chest opens
 * a reward dialog whose text depends on the chest's state. OK in that dialog requests the reward
 * when it can be claimed, and OnGetMapStarRewardResult redraws everything. m_MapRewardIndex
 * carries the clicked chest from the click to the OK handler.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Diagnostics;

using Debug = UnityEngine.Debug;
using Logger = LogManager;

public class MapStarItem : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> m_ObjVFX;
    [SerializeField]
    private NGUILabel m_StarLabNum;
    [SerializeField]
    private GameObject m_MapStarObj;

    [SerializeField]
    private List<XUIButton> m_BtnList;
    [SerializeField]
    private List<NGUILabel> m_StarNumList;
    [SerializeField]
    private List<NGUISprite> m_StarIcon;
    [SerializeField]
    private NGUISlider m_Slider;

    private int m_MapID = 0;
    /// <summary>
    /// Index of the last clicked chest, read again in OnGetOkClick.
    /// </summary>
    private int m_MapRewardIndex = 0;

    /// <summary>
    /// 序号0,1,2 代表 １,２,３星 
    /// </summary>
    Dictionary<int, int> StarInfo = new Dictionary<int, int>();
    // Use this for initialization
    void Start()
    {
        Init();
    }


    void Init()
    {
        for (int i = 0; i < m_BtnList.Count; i++)
        {
            // Each button's Index is its list position, which is then used as the chest index and
            // StarInfo key.
            m_BtnList[i].Index = i;
            m_BtnList[i].AddClickDelegate(OnGetMapRewardDelegate);
        }
    }

    void InitInfo()
    {
        InitInfo_InitData();
        InitInfo_InitStarLabel();
        InitInfo_InitStarIcon();
        InitInfo_Silder();
        InitInfo_VFX();
    }

    void InitInfo_InitStarLabel()
    {
        int _NumMax = MapTool.MapStartNumBaseMax(m_MapID);
        for (int i = 0; i < m_StarNumList.Count; i++)
        {
            // Labels show multiples of the per-step count: with a base of 10 they read "10", "20",
            // "30".
            m_StarNumList[i].text = (_NumMax * (i + 1)).ToString();
        }
    }

    void InitInfo_InitStarIcon()
    {
        for (int i = 0; i < m_StarIcon.Count; i++)
        {
            int _is = StarState(i);            
            m_StarIcon[i].spriteName = StarString(_is);
            m_StarIcon[i].MakePixelPerfect();
        }

        for (int i = 0; i < m_ObjVFX.Count; i++)
        {
            int _is = StarState(i);
            // An effect is shown only on chests in state 1.
            m_ObjVFX[i].gameObject.SetActive(_is == 1);
        }
    }

    string StarString(int _State)
    {
        // State 0 is not yet reached, 1 is reached but not claimed, 2 is claimed. Any other value
        // uses the state 0 sprite.
        if (_State == 0)
        {
            return "chest_2";
        }
        else if (_State == 1)
        {
            return "chest_1";
        }
        else if (_State == 2)
        {
            return "chest_0";
        }
        return "chest_2";
    }

    int StarState(int _index)
    {
        // Returns 0 when the index has no threshold, when stars are below it, or when
        // MapStarRewardInfo is null. Returns 2 when the map's list contains index+1, since that
        // list is 1-based, and 1 otherwise, including when the map is absent. For example,
        // threshold 20, 25 stars, list {1}, index 1: 2 is not in the list, so the result is 1.
        if (!StarInfo.ContainsKey(_index))
        {
            return 0;
        }
        int _NowNumBase = StarInfo[_index];
        int _MyNumBase = MapTool.MyMapStartNum_CurrentMapID(m_MapID);
        if (_MyNumBase < _NowNumBase)
        {
            return 0;
        }
        if (PlayerInfomation.Instance.MapStarRewardInfo != null)
        {
            if (PlayerInfomation.Instance.MapStarRewardInfo.ContainsKey(m_MapID))
            {
                vectorInt _MapIntVec = PlayerInfomation.Instance.MapStarRewardInfo[m_MapID];
                if (_MapIntVec.Contains(_index + 1))
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }
        return 0;
    }



    void InitInfo_InitData()
    {
        // Clearing first lets Set run again; Dictionary.Add throws on a duplicate key.
        StarInfo.Clear();
        int _MapStarNum = MapTool.MapStartNumBaseMax(m_MapID);
        StarInfo.Add(0, _MapStarNum);
        StarInfo.Add(1, _MapStarNum * 2);
        StarInfo.Add(2, _MapStarNum * 3);
    }


    void InitInfo_Silder()
    {
        int _MyNumBase = MapTool.MyMapStartNum_CurrentMapID(m_MapID);
        int _Num = MapTool.MapStartNumMax(m_MapID);
        // The cast makes this float division: 12 of 30 gives 0.4 rather than 0. The label reads
        // "12/30".
        float _value = _MyNumBase / (float)_Num;

        Debug.LogError("Value:" + _value);
        m_Slider.sliderValue = _value;
        m_StarLabNum.text = string.Format("{0}/{1}", _MyNumBase, _Num);
    }

    void InitInfo_VFX()
    {

    }

    /// <summary>
    /// 哪个清单 
    /// </summary>
    /// <param name="vectorStarRewardData"></param>
    /// <param name="_index"></param>
    /// <returns></returns>
    vectorRewardItems DataChange(VectorStarRewardData vectorStarRewardData, int _index)
    {
        // Wraps the reward at the given index into a one-item list; an index past the data gives
        // an empty list.
        vectorRewardItems _RewardItems = new vectorRewardItems();

        if (_index < vectorStarRewardData.Count)
        {
            SRewardItem aRewardItem = new SRewardItem();
            aRewardItem.itemID = ((SMapStarRewardData)vectorStarRewardData[_index]).rewardID;
            aRewardItem.count = ((SMapStarRewardData)vectorStarRewardData[_index]).rewardNum;
            _RewardItems.Add(aRewardItem);
        }
        return _RewardItems;
    }


    void OnGetMapRewardDelegate(GameObject _Obj)
    {
        XUIButton _XUIButton = _Obj.GetComponent<XUIButton>();
        m_MapRewardIndex = _XUIButton.Index;

        // The click is ignored until StarInfo has this index, and also when no reward data exists
        // for the map. All three states open the same dialog and hook OnGetOkClick; only state 1
        // passes true as the last argument.
        if (StarInfo.ContainsKey(m_MapRewardIndex))
        {
            if (!PlayerInfomation.Instance.MapStarRewardData.ContainsKey(m_MapID))
            {
                return;
            }
            int _is = StarState(m_MapRewardIndex);
            VectorStarRewardData _vectorStarRewardData_Source = PlayerInfomation.Instance.MapStarRewardData[m_MapID];
            vectorRewardItems _RewardItems = DataChange(_vectorStarRewardData_Source, m_MapRewardIndex);


            if (_is == 0)
            {
                int _NowNumBase = MapTool.MapStartNumBaseMax(m_MapID);
                if (StarInfo.ContainsKey(m_MapRewardIndex))
                {
                    _NowNumBase = StarInfo[m_MapRewardIndex];
                }
                // The message shows the star count this chest needs.
                string _textCen = string.Format(StringLoc.Loc("UI_mapStart_YouNeedGetStart"), _NowNumBase);

                PanelManagerCtrl.ShowDialog("MapStarReward_Dlg");
                Panel_MapStarReward _Panel_MapStarReward = PanelManagerCtrl.GetDialogComponent<Panel_MapStarReward>("MapStarReward_Dlg");
                _Panel_MapStarReward.Set(_RewardItems, _textCen, false);
                _Panel_MapStarReward.OnOkClick += OnGetOkClick;
            }
            else if (_is == 1)
            {
                PanelManagerCtrl.ShowDialog("MapStarReward_Dlg");
                Panel_MapStarReward _Panel_MapStarReward = PanelManagerCtrl.GetDialogComponent<Panel_MapStarReward>("MapStarReward_Dlg");
                _Panel_MapStarReward.Set(_RewardItems, StringLoc.Loc("UI_Reward"), true);
                _Panel_MapStarReward.OnOkClick += OnGetOkClick;
            }
            else if (_is == 2)
            {
                PanelManagerCtrl.ShowDialog("MapStarReward_Dlg");
                Panel_MapStarReward _Panel_MapStarReward = PanelManagerCtrl.GetDialogComponent<Panel_MapStarReward>("MapStarReward_Dlg");
                _Panel_MapStarReward.Set(_RewardItems, StringLoc.Loc("UI_mapStart_AlreadyGetReward"), false);
                _Panel_MapStarReward.OnOkClick += OnGetOkClick;
            }
        }
        return;
    }

    void OnGetOkClick()
    {       
        // The state is computed again at OK time, so the request follows current data. State 1
        // sends the 1-based chest number.
        int _baseID = PlayerInfoDataTool.MapStartReward_CurrentIndex(m_MapID);
        int _is = StarState(m_MapRewardIndex);
        if (_is == 0)
        {
            int _NowNumBase = MapTool.MapStartNumBaseMax(m_MapID);
            if (StarInfo.ContainsKey(m_MapRewardIndex))
            {
                _NowNumBase = StarInfo[m_MapRewardIndex];
            }
            string _textCen = string.Format(StringLoc.Loc("UI_mapStart_YouNeedGetStart"), _NowNumBase);
            PanelManagerCtrl.ShowPopup(_textCen,null);
        }
        else if (_is == 1)
        {
            RequestTool.Request_GetMapStarReward(m_MapID, m_MapRewardIndex + 1);
        }


        if (_is == 2)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_mapStart_AlreadyGetReward"),null);
            return;
        }
    }

    public void Set(int _mapID)
    {
        m_MapID = _mapID;
        // For a map that is not unlocked, only the block is hidden; InitInfo is skipped, so
        // StarInfo keeps whatever it held before.
        if (MapTool.IsUnlockMap(_mapID))
        {
            this.m_MapStarObj.gameObject.SetActive(true);
            InitInfo();
        }
        else
        {
            this.m_MapStarObj.gameObject.SetActive(false);
        }
    }

    public void OnGetMapStarRewardResult(int _RewardIndex)
    {
        // The reward index is not used; the whole block is redrawn from current player data.
        InitInfo();
    }

}
