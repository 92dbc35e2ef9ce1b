/*
 * Fills one leaderboard row. Set shows a guild badge for type 4 and a player portrait otherwise.
 * SetTip picks the title and which value widgets are visible, and RankLv shows a medal sprite or a
 * digit row. The name and level are then filled in. If info.Param is not empty, it is parsed as
 * JSON and its p1 (and, for type 6, p2) values are written into the widget for that type. GetInfo
 * returns the last info passed to Set.
 */
using UnityEngine;


public class RankItem : MonoBehaviour
{
    [SerializeField]
    private NGUISprite m_RankLv;//排序图片的连接;

    [SerializeField]
    private NumItem m_RankNumLv;//排序数字的连接

    [SerializeField]
    private PlayerIconItem m_PlayerIcon;

    [SerializeField]
    private NGUILabel m_PlayerName;

    [SerializeField]
    private NGUILabel m_PlayerLv;//玩家等级

    [SerializeField]
    private NGUILabel m_Title;//标题文字

    [SerializeField]
    private NGUILabel m_Content;//内容

    [SerializeField]
    private NGUISlider m_Hurts;//伤害比例条

    [SerializeField]
    private NGUILabel m_GoldNum;//金币

    [SerializeField]
    private NGUITexture m_GuildIcon;//公会图标

    private LeaderboardBaseInfo m_Info;

    void Start()
    {

    }

    public void Set(int Type,LeaderboardBaseInfo info)
    {
        if (Type == 4)
        {
            // The badge texture name is "GuildBadge_" followed by the Face value.
            ResourceManager.LoadTexture(m_GuildIcon, "GuildBadge_" + info.Face);
            NGUITools.SetActive(m_PlayerIcon.gameObject, false);
            NGUITools.SetActive(m_GuildIcon.gameObject, true);
        }        
        else
        {
            m_PlayerIcon.Set(info.Face);
            NGUITools.SetActive(m_PlayerIcon.gameObject, true);
            NGUITools.SetActive(m_GuildIcon.gameObject, false); 

        }

        m_Info = info;

        SetTip(Type);
        RankLv(info.Rank);
        m_PlayerName.text = info.Name;
        m_PlayerLv.text = info.Level.ToString();
        // With an empty Param the value widgets keep whatever text or slider value they had
        // before.
        if (string.IsNullOrEmpty(info.Param))
            return;
        JSONObject tObj = JSONConvert.DeserializeObject(info.Param);
        try
        {
            switch (Type)
            {
                case 2:
                    // The gold text is p1 prefixed with "[gold]".
                    m_GoldNum.text = "[gold]" + tObj["p1"].ToString();
                    break;
                case 6:
                    // p1 of 300 and p2 of 1200 give a slider value of 0.25. Because these are
                    // floats, a p2 of 0 yields infinity or NaN rather than an exception.
                    float tHurts = int.Parse(tObj["p1"].ToString());
                    float tTotalHurts = int.Parse(tObj["p2"].ToString());
                    m_Hurts.sliderValue = tHurts / tTotalHurts;
                    // Overwrites the title that SetTip set, adding the p1 value after the
                    // localized text.
                    m_Title.text = StringLoc.Loc("tTotalHurts")+tObj["p1"].ToString();
                    break;
                default:
                    m_Content.text = tObj["p1"].ToString();
                    break;

            }

        }
        catch (System.Exception)
        {
            // A missing key or a parse failure logs the JSON, and the widgets are left partly
            // filled.
            Debug.LogError("Error:" + tObj);
        }

    }

    public LeaderboardBaseInfo GetInfo()
    {
        return m_Info;
    }

    void Update()
    {

    }

    void RankLv(int lv)
    {
        // Negative ranks become 0. Ranks 1 to 3 get a medal sprite; 0 and anything from 4 up go to
        // the digit row, so rank 0 shows "0".
        if (lv <= 0)
        {
            lv = 0;
        }
        //设置排名
        if (lv > 0 && lv < 4)
        {
            NGUITools.SetActive(m_RankLv.gameObject, true);
            NGUITools.SetActive(m_RankNumLv.gameObject, false);

            switch (lv)
            {
                case 1:
                    m_RankLv.spriteName = "1st";
                    break;
                case 2:
                    m_RankLv.spriteName = "2nd";
                    break;
                case 3:
                    m_RankLv.spriteName = "3rd";
                    break;
            }
            m_RankLv.MakePixelPerfect();

        }
        else
        {
            NGUITools.SetActive(m_RankLv.gameObject, false);
            NGUITools.SetActive(m_RankNumLv.gameObject, true);
            // Set has to come first, because UpdateTablePosition centres the row using the digits
            // that Set stored.
            m_RankNumLv.Set(lv);
            m_RankNumLv.UpdateTablePosition();
        }



    }

    void SetTip(int type)
    {
        // Types 0 and 1 hide all value widgets, and types not listed here change nothing.
        switch (type)
        {
            case 0:
                ShowTip(1);
                break;
            case 1:
                ShowTip(1);
                break;
            case 2:
                m_Title.text = StringLoc.Loc("tTotalGoldBuy");
                ShowTip(4);
                break;
            case 3:
                m_Title.text = StringLoc.Loc("tCardPower");
                ShowTip(2);
                break;
            case 4:
                m_Title.text = StringLoc.Loc("tGuildLiveness");
                ShowTip(2);
                break;
            case 5:
                m_Title.text = StringLoc.Loc("tGuildDedica");
                ShowTip(2);
                break;
            case 6:
                m_Title.text = StringLoc.Loc("tTotalHurts");
                ShowTip(3);
                break;
            case 7:
                m_Title.text = StringLoc.Loc("tLoot");
                ShowTip(2);
                break;
            case 8:
                m_Title.text = StringLoc.Loc("tCollection");
                ShowTip(2);
                break;
        }

    }

    void ShowTip(int type)
    {

        // Mode 1 hides all four widgets. Mode 2 shows the title and content, mode 3 shows the
        // title and slider, and mode 4 shows the title and gold. Other values change nothing.
        switch (type)
        {
            case 1:
                NGUITools.SetActive(m_GoldNum.gameObject, false);
                NGUITools.SetActive(m_Title.gameObject, false);
                NGUITools.SetActive(m_Hurts.gameObject, false);
                NGUITools.SetActive(m_Content.gameObject, false);
                break;
            case 2:
                NGUITools.SetActive(m_GoldNum.gameObject, false);
                NGUITools.SetActive(m_Title.gameObject, true);
                NGUITools.SetActive(m_Hurts.gameObject, false);
                NGUITools.SetActive(m_Content.gameObject, true);
                break;
            case 3:
                NGUITools.SetActive(m_GoldNum.gameObject, false);
                NGUITools.SetActive(m_Title.gameObject, true);
                NGUITools.SetActive(m_Hurts.gameObject, true);
                NGUITools.SetActive(m_Content.gameObject, false);
                break;
            case 4:
                NGUITools.SetActive(m_Title.gameObject, true);
                NGUITools.SetActive(m_Hurts.gameObject, false);
                NGUITools.SetActive(m_Content.gameObject, false);
                NGUITools.SetActive(m_GoldNum.gameObject, true);
                break;
        }
    }

}
