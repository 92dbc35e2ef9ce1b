/*
 * Shows how close a card is to being merged from fragments. Set finds the item's MergeId, reads
 * the merge entry and the current card info, and then fills the count label and the IsFrame flag.
 * When IsFrame is true it starts the VFX and shows the card desaturated with its level hidden.
 * ResetVFXState later shows or hides the VFX holder depending on whether it lies inside a vertical
 * band of a given transform.
 */
using UnityEngine;

public class CardItem_Fragment : MonoBehaviour
{
    public CardItem m_CardItem;
    [SerializeField]
    private NGUILabel m_CardName;
    [SerializeField]
    private NGUILabel m_NumLab;

    private CardInfo m_Info;
    private MergeData m_MergeData;
    private PlayVfxItem m_PlayVFX;

    public bool IsFrame { get; private set; }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void InitInfo()
    {
        InitInfoCardNum();
        InitInfoCardInfo();
    }

    private void ResetCardInfo(int _ID)
    {
        // When the ID or its merge entry is unknown, m_Info and m_MergeData keep whatever an
        // earlier Set gave them.
        if (!DataManager.Instance.ItemData.ContainsKey(_ID) || !DataManager.Instance.CardMergeData.ContainsKey(DataManager.Instance.ItemData[_ID].MergeId))
            return;

        m_MergeData = DataManager.Instance.CardMergeData[DataManager.Instance.ItemData[_ID].MergeId];
        // Falls back to a fresh CardInfo when no info is returned for this merge ID.
        m_Info = CardTool.GetSomeIDItemInfo(DataManager.Instance.ItemData[_ID].MergeId);
        if (m_Info == null)
            m_Info = new CardInfo(_ID);
    }

    private void InitInfoCardNum()
    {
        if (m_MergeData == null)
            return;

        // Example: with max 10, a count of 3 gets the second color tag, and 10 or more gets the
        // first.
        if (m_Info.Count >= m_MergeData.MergeMaxNum)
            m_NumLab.text = string.Format("[00ff00]{0}[-]/{1}", m_Info.Count, m_MergeData.MergeMaxNum);
        else
            m_NumLab.text = string.Format("[ffD000]{0}[-]/{1}", m_Info.Count, m_MergeData.MergeMaxNum);

        // A max of 0 never sets the frame flag, even though any count then passes the >= color
        // test.
        if (m_MergeData.MergeMaxNum != 0)
            IsFrame = m_Info.Count >= m_MergeData.MergeMaxNum;
        else
            IsFrame = false;

        m_PlayVFX = gameObject.GetComponent<PlayVfxItem>();
        if (IsFrame && m_PlayVFX != null)
            m_PlayVFX.StartVfx();
    }

    private void InitInfoCardInfo()
    {
        m_CardItem.Set(m_Info);
        m_CardItem.MakeDesaturate();
        m_CardItem.HideLevel();
        if (m_CardName != null)
        {
            m_CardName.text = m_Info.CardName;
            m_CardName.FitLabel();
        }
    }

    public void Set(int _ID)
    {
        ResetCardInfo(_ID);
        InitInfo();
    }

    public void ResetVFXState(Transform _Tran, float _Up, float _Down)
    {
        // m_PlayVFX is only fetched once merge data was found, so this returns before any
        // successful Set.
        if (m_PlayVFX == null)
            return;

        GameObject vfxHolder = m_PlayVFX.VFXHolder;
        if (vfxHolder == null)
            return;

        Vector3 localPos = _Tran.InverseTransformPoint(vfxHolder.transform.position);
        // Both bounds are exclusive. Example: with _Down 0 and _Up 100, a local y of 50 shows the
        // holder, and exactly 100 hides it.
        if (localPos.y > _Down && localPos.y < _Up)
            NGUITools.SetActive(vfxHolder, true);
        else
            NGUITools.SetActive(vfxHolder, false);
    }
}
