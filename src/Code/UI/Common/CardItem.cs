/*
 * Renders one card: Set stores a CardInfo, and Init loads the icon through CardTool, then either
 * switches to the fragment look or shows the level, evolve badges, red icon and star from that
 * info. Fragments get their icon loaded but skip every other step, because Hide(true) turns on the
 * fragment object and turns off the level, evolve, red icon and star objects. MakeDesaturate and
 * DisDesaturate swap the shader and tint on child textures to grey the card out or restore it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_CardIcon;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private GameObject m_LevelObj;
    [SerializeField]
    private GameObject m_FragmentObj;
    [SerializeField]
    private GameObject m_RedIcon;
    [SerializeField]
    private List<NGUISprite> m_EvolveSprite;
    [SerializeField]
    private NGUISprite m_StarSprite;

    public int ID;

    public CardInfo Info { get; private set; }

    private void Start()
    {
    }

    private void Init()
    {
        InitLoadIcon();
        if (Info.IsFragment)
        {
            Hide(Info.IsFragment);
            return;
        }
        InitLevel();
        InitEvolve();
        InitRedIcon();
        InitStar();
    }

    private void InitLevel()
    {
        if (m_LevelLab != null)
            m_LevelLab.text = string.Empty;
        // Level 0 leaves the label blank, yet the level object is still turned on.
        if (Info.Level != 0 && m_LevelLab != null)
            m_LevelLab.text = Info.Level.ToString();
        m_LevelObj.SetActive(true);
    }

    private void InitLoadIcon()
    {
        CardTool.LoadCardIcon(Info, m_CardIcon);
    }

    private void InitEvolve()
    {
        // The evolve step is the last decimal digit of DataID: 10023 gives 3 and the sprite
        // "Advance_3", while a digit of 0 hides every evolve sprite.
        int evolveIndex = Info.DataID % 10;
        InitInfoSetEvolve(evolveIndex);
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

    private void InitRedIcon()
    {
        // For non-fragments, shown when any of the evolve, level, equipment-evolve or
        // equipment-level flags is set.
        if (m_RedIcon != null && !Info.IsFragment)
            m_RedIcon.SetActive(Info.CanEvolve || Info.CanLevel || Info.CanEquipmentEvolve || Info.CanEquipmentLevel);
        else
            m_RedIcon.SetActive(false);
    }

    private void InitStar()
    {
        // Star 0 hides the sprite; otherwise Star 3 selects "Star_3". The sprite name is assigned
        // even while the sprite is hidden.
        m_StarSprite.gameObject.SetActive(Info.Star != 0);
        m_StarSprite.spriteName = "Star_" + Info.Star;
        m_StarSprite.MakePixelPerfect();
    }

    private void Hide(bool _flag)
    {
        if (m_FragmentObj != null)
            NGUITools.SetActive(m_FragmentObj, _flag);
        if (m_LevelObj != null)
            m_LevelObj.SetActive(!_flag);
        for (int i = 0; i < m_EvolveSprite.Count; i++)
        {
            m_EvolveSprite[i].gameObject.SetActive(!_flag);
        }
        m_RedIcon.SetActive(!_flag);
        m_StarSprite.gameObject.SetActive(!_flag);
    }

    public void Set(CardInfo cardInfo)
    {
        Info = cardInfo;
        ID = Info.ID;
        Init();
    }

    public void Set(int _ID)
    {
        Set(new CardInfo(_ID, 1));
    }

    public void MakeDesaturate()
    {
        // GetComponentsInChildren without includeInactive returns only active child textures, and
        // the 0.5 grey tint darkens them on top of the desaturate shader.
        NGUITexture[] textures = transform.GetComponentsInChildren<NGUITexture>();
        foreach (NGUITexture texture in textures)
        {
            texture.shader = Shader.Find("Unlit/Transparent Colored Desaturate");
            texture.color = new Color(0.5f, 0.5f, 0.5f);
        }
        m_RedIcon.SetActive(false);
        HideLevel();
        m_StarSprite.gameObject.SetActive(false);
    }

    public void HideLevel()
    {
        if (m_LevelObj != null)
            m_LevelObj.SetActive(false);
    }

    /// <summary>
    /// Restores the shader and white tint only; the red icon, level and star hidden by
    /// MakeDesaturate stay off until another Set call.
    /// </summary>
    public void DisDesaturate()
    {
        NGUITexture[] textures = transform.GetComponentsInChildren<NGUITexture>();
        foreach (NGUITexture texture in textures)
        {
            texture.shader = Shader.Find("Unlit/Transparent Colored");
            texture.color = Color.white;
        }
    }

    /// <summary>
    /// True shows the red icon and false hides it.
    /// </summary>
    public void HideInfo(bool val)
    {
        m_RedIcon.SetActive(val);
    }
}
