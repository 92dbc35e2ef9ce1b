/*
 * Shows a non-negative integer as a row of digit sprites. Set stores the value, then SetNum splits
 * it into decimal digits, most significant first, and keeps them in SingleNum02. Slot i gets the
 * sprite named m_Prefix followed by digit i, spare slots are hidden, and the table is
 * repositioned. UpdateTablePosition reads SingleNum02, so it must run after Set to centre the row
 * for the current digit count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用精灵图片显示的数值
/// </summary>
public class NumItem : MonoBehaviour
{
    [SerializeField]
    private List<NGUISprite> m_NumList;

    [SerializeField]
    private NGUITable m_Table;

    public int m_Num = 0;
    /// <summary>
    /// Only SetColor assigns this, so it keeps its default until SetColor is called.
    /// </summary>
    private Color m_Color;

    public Color color
    {
        get { return m_Color; }
    }

    public string m_Prefix = string.Empty;
    private List<int> SingleNum02 = new List<int>();
    void Start()
    {

    }

    /// <summary>
    /// 设置数值
    /// </summary>
    public void Set(int num)
    {
        m_Num = num;
        SetNum();
    }


    /// <summary>
    /// 设置颜色
    /// </summary>
    public void SetColor(Color tColor)
    {
        m_Color = tColor;
        for (int i = 0; i < m_NumList.Count; i++)
        {
            m_NumList[i].color = tColor;
        }
    }

    /// <summary>
    /// 设置显示的坐标
    /// </summary>
    public void UpdateTablePosition()
    {
        //依据字符的个数计算坐标
        float bgWidth = 0;
        for (int i = 0; i < SingleNum02.Count; i++)
        {
            // Every digit adds the x scale of the second slot, so all digits count as the same
            // width and the list needs at least two slots. With 3 digits and a scale of 20,
            // bgWidth is 60 and xPos is -30.
            bgWidth += m_NumList[1].gameObject.transform.localScale.x;
        }

        float xPos = -(bgWidth / 2);
        m_Table.transform.localPosition = new Vector3(xPos, m_Table.transform.localPosition.y, m_Table.transform.localPosition.z);
    }


    /// <summary>
    /// 设置数值
    /// </summary>
    private void SetNum()
    {
        int _tempNum = m_Num;

        List<int> _tempData = new List<int>();
        if (_tempNum == 0)
        {
            _tempData.Add(0);
        }
        else
        {
            // A negative value skips this loop and leaves _tempData empty, so every slot is
            // hidden.
            while (_tempNum > 0)
            {
                // For 407 the digits are collected as 7, 0, 4 and then reversed below into 4, 0,
                // 7.
                int _tempLong = (int)(_tempNum % 10);
                _tempNum = _tempNum / 10;
                _tempData.Add(_tempLong);
            }
        }

        int _cnt = 0;
        SingleNum02.Clear();
        for (int i = _tempData.Count - 1; i >= 0; i--)
        {
            SingleNum02.Add(_tempData[i]);
        }



        for (int i = 0; i < m_NumList.Count; i++)
        {
            // If there are more digits than slots, the extra low-order digits are not shown.
            if (i < SingleNum02.Count)
            {
                NGUITools.SetActive(m_NumList[i].gameObject, true);
                int num = SingleNum02[i];
                m_NumList[i].spriteName = m_Prefix + num;
                m_NumList[i].MakePixelPerfect();
            }
            else
            {
                NGUITools.SetActive(m_NumList[i].gameObject, false);
            }
            _cnt++;

        }
        m_Table.Reposition();
    }
}
