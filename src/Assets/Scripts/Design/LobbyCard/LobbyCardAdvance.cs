/*
 * Shows the evolve requirements of one card and sends the evolve request, then plays the material
 * fly-in animation once success is reported. Set stores the card and rebuilds the view: evolve
 * data is loaded first, then IsCanEvolve decides whether the cost, material slots and button are
 * filled in or cleared. AdvanceDelegate sends the bag slots of the filled material slots with the
 * card's own slot. OnCardEvolveOK runs a coroutine that flies each filled slot's effect to a hit
 * point, waits for the flight, notifies the menu and opens the success dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LobbyCardAdvance : MonoBehaviour
{
    [SerializeField]
    PlayVfxItem m_VfxItem;

    [SerializeField]
    NGUILabel m_CostLab;

    // 材料列表
    [SerializeField]
    List<BagItem_NeedNum> m_MaterialList;

    // 移动到目标用的
    [SerializeField]
    List<Transform> m_FlyPath;

    // 卡牌头像
    [SerializeField]
    Cardholder m_MainHolder;

    [SerializeField]
    XUIButton m_AdvanceBtn;

    // 达到条件的箭头
    [SerializeField]
    GameObject m_TAdvanceObj;

    // 未达到条件的箭头
    [SerializeField]
    GameObject m_FAdvanceObj;

    //进阶数据
    EvoloveStoneData m_EvolveStoneData;

    // 卡牌信息
    CardInfo m_CardInfo;

    [SerializeField]
    PlayVFXHit m_VFXHit;

    /// <summary>
    /// Gap in seconds between the launch of each material, so they do not arrive together.
    /// </summary>
    public float flyTimeWait = 0.1f;

    void Start()
    {
        Init();
    }

    private void Init()
    {
        InitDelegate();
        m_VfxItem.StartVfx();
    }

    private void InitDelegate()
    {
        m_AdvanceBtn.AddClickDelegate(AdvanceDelegate);
    }

    private void InitInfo()
    {
        InitInfoAdvacenData();
        // The evolve data must be loaded before InitInfoMax, because IsCanEvolve reads
        // m_EvolveStoneData.
        InitInfoCardInfo();

        // When the card cannot evolve, every slot is cleared and the button disabled, and the cost
        // label was already hidden by InitInfoMax.
        if (InitInfoMax() == false)
        {
            for (int i = 0; i < m_MaterialList.Count; i++)
            {
                m_MaterialList[i].MakeEmpty();
            }
            m_AdvanceBtn.isEnabled = false;
            return;
        }

        InitInfoCost();
        InitInfoMaterialList();
        InitInfoAdvanceBtnState();
    }

    // 进阶数据
    private void InitInfoAdvacenData()
    {
        m_EvolveStoneData = m_CardInfo.EvolveMaterial;
    }

    // 卡牌信息
    private void InitInfoCardInfo()
    {
        m_MainHolder.Set(m_CardInfo);
    }

    // 最高级
    private bool InitInfoMax()
    {
        bool Flag = IsCanEvolve();
        m_TAdvanceObj.SetActive(Flag);
        m_FAdvanceObj.SetActive(!Flag);
        m_CostLab.gameObject.SetActive(Flag);

        return Flag;
    }

    // 花费
    private void InitInfoCost()
    {
        if (m_EvolveStoneData == null)
        {
            m_CostLab.text = string.Empty;
            return;
        }

        string Cost = string.Empty;
        if (m_EvolveStoneData.COST != 0)
        {
            Cost = PlayerInfoDataTool.InittxtFormatMoney(m_EvolveStoneData.COST, SmallIconType.Money);
        }

        string Level = string.Empty;
        if (m_EvolveStoneData.NeedLevel != 0)
        {
            Level = PlayerInfoDataTool.InittxtFormatCardLevel(m_EvolveStoneData.NeedLevel, m_CardInfo);
        }

        if (Cost.Length > 0 && Level.Length > 0)
        {
            // With both parts, the label reads the cost, two spaces, then the level requirement; a
            // zero COST or NeedLevel drops that part.
            m_CostLab.text = string.Format("{0}  {1}", Cost, Level);
        }
        else if (Cost.Length > 0)
        {
            m_CostLab.text = string.Format("{0}", Cost);
        }
        else if (Level.Length > 0)
        {
            m_CostLab.text = string.Format("{0}", Level);
        }
        else
        {
            m_CostLab.text = string.Empty;
        }
    }

    // 所需材料列表
    private void InitInfoMaterialList()
    {
        if(m_EvolveStoneData == null)
        {
            for(int i = 0; i < m_MaterialList.Count; i++)
            {
                m_MaterialList[i].MakeEmpty();
            }
            return;
        }

        // 设置副卡的那部分
        int Index = 0;
        // Each entry is an [id, count] pair placed in the slot with the same index, so the data
        // may not hold more entries than m_MaterialList has slots.
        for(int i = 0; i < m_EvolveStoneData.MaterialList.Count; i++)
        {
            int[] Data = m_EvolveStoneData.MaterialList[i];
            // An entry with id 0 or a count of 0 or less still uses its slot but leaves it empty.
            InitInfoMaterialSingleInfo(m_MaterialList[Index], Data[0], Data[1]);
            Index++;
        }

        // 未放置的那部分
        for (int i = Index; i < m_MaterialList.Count; i++)
        {
            m_MaterialList[i].MakeEmpty();
        }
    }

    // return true：当前位置非空
    private bool InitInfoMaterialSingleInfo(BagItem_NeedNum _BagItemNeedNum, int _ID, int _Num)
    {
        if (_ID!=0 && _Num>0)
        {
            _BagItemNeedNum.Set(_ID, _Num);
            return true;
        }

        _BagItemNeedNum.MakeEmpty();
        return false;
    }

    // 进阶按钮状态
    private void InitInfoAdvanceBtnState()
    {
        m_AdvanceBtn.isEnabled = m_EvolveStoneData != null;
    }

    private void AdvanceDelegate(GameObject _Obj)
    {
        vectorInt SlotData = new vectorInt();
        int CardSlot = m_CardInfo.BagSlot;
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            if (m_MaterialList[i].IsEmpty() == false)
            {
                // Only filled slots are sent; their m_Slot values are the bag slots passed to the
                // request.
                SlotData.Add(m_MaterialList[i].m_Slot);
            }
        }

        CardTool.Request_CardAdvance(m_EvolveStoneData, SlotData, CardSlot);
    }

    public void Set(CardInfo _Info)
    {
        // Fragments are ignored and the previous card stays on display.
        if (_Info.IsFragment == true)
        {
            return;
        }
        m_CardInfo = _Info;
        InitInfo();
    }

    public bool IsCanEvolve()
    {
        if(m_CardInfo != null && m_EvolveStoneData != null)
        {
            // Evolving also needs the card's EvolveID to exist in the card table.
            if (DataManager.Instance.CardData.ContainsKey(m_CardInfo.Data.EvolveID))
            {
                return true;
            }
        }
        return false;
    }

    // 卡牌进阶成功
    public void OnCardEvolveOK()
    {
        StartCoroutine(AnimationCorCardEvolve());
    }

    private void ResetCardInfo()
    {
        if(m_CardInfo == null)
        {
            return;
        }

        if (PlayerInfomation.Instance.CardData.ContainsKey(m_CardInfo.BagSlot) == false)
        {
            return;
        }

        // Note：现在什么都不做
    }

    // 进阶动画移动路线
    private IEnumerator AnimationCorCardEvolve()
    {
        CameraTool.Lock(true);
        yield return null;

        // Kept before the menu is notified, so if that call sets a new card through Set, the
        // dialog still receives both the old card and m_CardInfo.
        CardInfo oldCardInfo = m_CardInfo;

        // 素材飘动
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            BagItem_NeedNum bagItem = m_MaterialList[i];
            if (bagItem.IsEmpty() == true)
            {
                continue;
            }
            m_MaterialList[i].GetComponent<PlayVfxItem>().StartVfx();
            bagItem.MakeEmpty();
            
            // 为了让移动过去时间有点差别，不然像是少了俩上路的牌
            Vector3[] path = new Vector3[3];
            path[0] = bagItem.gameObject.transform.position;
            // m_FlyPath is indexed by slot position, so it needs an entry for every slot that can
            // be filled.
            path[1] = m_FlyPath[i].position;
            path[2] = m_VFXHit.m_PrefabHolderHit.transform.position;

            m_VFXHit.StartVFx(path, bagItem.gameObject.transform.localPosition);
            
            yield return new WaitForSeconds(flyTimeWait);
        }

        // 等待时间差不多了
        yield return new WaitForSeconds(m_VFXHit.m_FlyTime + 0.25f - flyTimeWait);

        // 通知界面更改了卡牌数据
        MenuObject.Instance.On_LobbyCardEvolveAnimEnd();

        // The camera stays locked from the start of the animation until here, before the dialog
        // opens.
        CameraTool.Lock(false);

        PanelManagerCtrl.ShowDialog("CardEvolveSuccess_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_CardEvolveSuccess>("CardEvolveSuccess_Dlg").Set(oldCardInfo, m_CardInfo);
    }
}
