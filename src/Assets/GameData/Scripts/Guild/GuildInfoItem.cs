/*
 * One log row showing the text plus the time of day of a Unix-seconds timestamp.
 */
using UnityEngine;

public class GuildInfoItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_InfoText;
    [SerializeField]
    private NGUILabel m_TimeText;

    void Start()
    {
    }

    public void Set(string text, long time)
    {
        m_InfoText.text = text;
        // The epoch is converted to local time and the seconds are added; with a zero offset, 3661
        // shows 01:01:01.
        System.DateTime tempTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(time);
        m_TimeText.text = string.Format("{0:00}:{1:00}:{2:00}", tempTime.Hour, tempTime.Minute, tempTime.Second);
    }
}
