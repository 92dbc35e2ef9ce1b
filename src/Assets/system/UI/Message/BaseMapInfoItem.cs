/*
 * Shows a map's name for a map id and shows a sprite while that map is not unlocked according to
 * MapTool. MakeEmpty clears the id and name but leaves the sprite as it was.
 */
using UnityEngine;

public class BaseMapInfoItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_MapName;
    [SerializeField]
    private NGUISprite m_MapIcon;

    private int m_MapID;

    private void Start()
    {
    }
    
    // UpdateData
    public void Set(int ID)
    {
        m_MapID = ID;
        InitInfo();
    }

    private void InitInfo()
    {
        m_MapName.text = MapTool.MapName(m_MapID);
        InitInfoMapIcon();
    }

    private void InitInfoMapIcon()
    {
        // The sprite is active exactly when IsUnlockMap returns false.
        m_MapIcon.gameObject.SetActive(!MapTool.IsUnlockMap(m_MapID));
    }

    public int MapID()
    {
        return m_MapID;
    }

    public bool IsEmpty()
    {
        return MapTool.IsValidMapID(m_MapID);
    }

    public void MakeEmpty()
    {
        m_MapID = 0;
        m_MapName.text = string.Empty;
    }
}
