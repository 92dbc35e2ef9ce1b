/*
 * Draws one equipment entry: its icon, level, evolve sprites, star and red dot. Set loads the icon
 * and then fills everything else. For a fragment it only hides the level, evolve sprites and red
 * dot. SetInfo refreshes every part except the icon, for when the holder reuses this item.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_EquipmentIcon;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private GameObject m_LevelObj;
    [SerializeField]
    private List<NGUISprite> m_EvolveSprite;
    [SerializeField]
    private NGUISprite m_StarSprite;
    [SerializeField]
    private GameObject m_RedIcon;

    /// <summary>
    /// Mirrors Info.ID on each Set or SetInfo.
    /// </summary>
    public int m_ID;

    public EquipmentInfo Info { get; private set; }

    private void Start()
    {
    }

    public void Set(EquipmentInfo _EquipmentInfo)
    {
        Info = _EquipmentInfo;
        m_ID = Info.ID;
        Init();
    }

    private void Init()
    {
        InitLoadIcon();
        if (Info.IsFragment)
        {
            // The star is not touched for fragments.
            Hide(Info.IsFragment);
            return;
        }
        InitLevel();
        InitEvolve();
        InitRedIcon();
        InitStar();
    }

    private void InitStar()
    {
        // A star of 0 hides the sprite. Otherwise, for example, 3 selects "Star_3".
        bool noStar = Info.Star == 0;
        m_StarSprite.gameObject.SetActive(!noStar);
        m_StarSprite.spriteName = "Star_" + Info.Star;
        m_StarSprite.MakePixelPerfect();
    }

    private void InitInfoSetEvolve(int _Index)
    {
        for (int i = 0; i < m_EvolveSprite.Count; i++)
        {
            m_EvolveSprite[i].gameObject.SetActive(_Index != 0);
            if (_Index != 0)
            {
                m_EvolveSprite[i].spriteName = "Advance_" + _Index;
                m_EvolveSprite[i].MakePixelPerfect();
            }
        }
    }

    private void InitLevel()
    {
        if (m_LevelLab != null)
            m_LevelLab.text = string.Empty;
        if (Info.Level != 0 && m_LevelLab != null)
            m_LevelLab.text = Info.Level.ToString();
        m_LevelObj.SetActive(true);
    }

    private void InitEvolve()
    {
        // The last decimal digit of DataID picks the sprite. For example, DataID 1234 gives
        // "Advance_4" on every evolve sprite, while a 0 digit hides them all.
        int evolveIndex = Info.DataID % 10;
        InitInfoSetEvolve(evolveIndex);
    }

    private void InitRedIcon()
    {
        if (!Info.IsFragment)
            m_RedIcon.SetActive(Info.CanLevel || Info.CanEvolve);
        else
            m_RedIcon.SetActive(false);
    }

    private void Hide(bool _flag)
    {
        if (m_LevelObj != null)
            m_LevelObj.SetActive(!_flag);
        for (int i = 0; i < m_EvolveSprite.Count; i++)
        {
            m_EvolveSprite[i].gameObject.SetActive(!_flag);
        }
        m_RedIcon.SetActive(!_flag);
    }

    private void InitLoadIcon()
    {
        LoadEquipmentIcon(Info, m_EquipmentIcon);
    }

    public static void LoadEquipmentIcon(EquipmentInfo pEquipmentInfo, NGUITexture pEquipmentIcon)
    {
        string bundleName = pEquipmentInfo.BundleName;
        ResourceManager.LoadTexture(pEquipmentIcon, bundleName, true);
    }

    public void MakeDesaturate()
    {
        // The default GetComponentsInChildren skips inactive children, so their textures keep
        // their shader.
        NGUITexture[] textures = transform.GetComponentsInChildren<NGUITexture>();
        foreach (NGUITexture texture in textures)
        {
            texture.shader = Shader.Find("Unlit/Transparent Colored Desaturate");
        }
    }

    public bool EqualsIcon(EquipmentInfo _EquipmentInfo)
    {
        // A missing owner card on either side never matches, so the holder rebuilds the item.
        if (Info.OwnerCard == null || _EquipmentInfo.OwnerCard == null)
            return false;

        int currentOwnerId = CardTool.CardRealID(Info.OwnerCard);
        int newOwnerId = CardTool.CardRealID(_EquipmentInfo.OwnerCard);
        // Owners are compared through CardTool.CardRealID, not by reference.
        return _EquipmentInfo.ID.Equals(Info.ID) && newOwnerId == currentOwnerId;
    }

    public void SetInfo(EquipmentInfo eEquipmentInfo)
    {
        Info = eEquipmentInfo;
        m_ID = Info.ID;
        InitLevel();
        InitEvolve();
        InitRedIcon();
        InitStar();
    }

    public void OnResetIcon()
    {
        InitRedIcon();
    }
}
