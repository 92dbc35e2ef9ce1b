/*
 * LoadPlot has to be called after the dialog is made. Before that the line list is empty, so a
 * Next click finishes at once and reports plot id 0. Next and Skip both end in Finish, which
 * closes the dialog and then passes the plot id on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plot_Dlg: a story plot of story.Text, one line (speaker and text) a click. After the last line, or on Skip,
/// it closes and tells onFinished the plot's id.
/// </summary>
public class Panel_Plot : MonoBehaviour
{
    public delegate void OnFinished(int plotID);
    public event OnFinished onFinished;

    [SerializeField]
    private NGUILabel m_NameText;
    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private XUIButton m_NextBtn;
    [SerializeField]
    private XUIButton m_SkipBtn;

    private int m_PlotID;
    private List<StoryData> m_Lines = new List<StoryData>();
    private int m_Index;

    void Start()
    {
        m_NextBtn.AddClickDelegate(NextDelegate);
        m_SkipBtn.AddClickDelegate(SkipDelegate);
    }

    /// <summary>
    /// An id missing from StoryData leaves the list empty: no line is shown, the labels keep their
    /// old text, and the next click finishes.
    /// </summary>
    public void LoadPlot(int plotID)
    {
        m_PlotID = plotID;
        m_Index = 0;
        m_Lines.Clear();
        if (DataManager.Instance.StoryData.ContainsKey(plotID))
        {
            m_Lines.AddRange(DataManager.Instance.StoryData[plotID].Lines);
        }
        ShowLine();
    }

    void ShowLine()
    {
        if (m_Index < m_Lines.Count)
        {
            m_NameText.text = m_Lines[m_Index].Name;
            m_ContentText.text = m_Lines[m_Index].Text;
        }
    }

    void NextDelegate(GameObject tObj)
    {
        m_Index++;
        if (m_Index < m_Lines.Count)
        {
            ShowLine();
        }
        else
        {
            Finish();
        }
    }

    void SkipDelegate(GameObject tObj)
    {
        Finish();
    }

    void Finish()
    {
        // The handler is taken and cleared before the dialog is destroyed, so a second Finish
        // (Skip after the last Next) calls nothing again.
        OnFinished fun = onFinished;
        onFinished = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        if (fun != null)
        {
            fun(m_PlotID);
        }
    }
}
