/*
 * Drives an on-screen health bar for one agent. Set binds the agent, colours the bar by team,
 * registers itself with the agent and shows current HP. UpdateValue re-reads HP and restarts a
 * five-second visibility timer. Each frame, Update shrinks a trailing hurt bar toward the slider's
 * foreground scale. Non-boss bars also follow the agent through the main and UI cameras and
 * destroy themselves when no agent is set. Boss bars stay in place and fill up from zero in a
 * coroutine.
 */
using UnityEngine;
using LogicModule;


public class IngameHealthBar : MonoBehaviour
{
    public bool isBoss = false;
    [SerializeField]
    private NGUISprite m_ElementSprite;

    [SerializeField]
    private NGUISlider m_Bar;

    [SerializeField]
    private Transform m_HurtBar;

    [SerializeField]
    private BuffIcon m_BuffIcon;
    [SerializeField]
    private Transform m_FullAPVFXPrefab;
    private Transform m_FullAPVFX;

    private AgentUnity m_Agent;

    private float m_HurtSpeed;
    private float m_ShowTime;

    /// <summary>
    /// Indexed by teamId: 0 is green, 1 is red, so teamId must be 0 or 1.
    /// </summary>
    public static Color[] FillColor = new Color[] { Color.green, new Color(1f, 0f, 0f, 1f) };

    void Start()
    {

    }

    void Update()
    {
        Vector3 s = m_Bar.foreground.localScale;
        if (m_HurtBar.localScale.x > s.x)
        {
            // Speed accumulates, so the drain accelerates: at 60 fps it subtracts about 0.33, then
            // 0.67, then 1.0.
            m_HurtSpeed += Time.deltaTime * 20f;
            float curScale = m_HurtBar.localScale.x - m_HurtSpeed;
            if (curScale < s.x)
            {
                curScale = s.x;
            }
            // Keeps the hurt bar's x scale above zero even when the foreground is empty.
            if (curScale <= 0)
            {
                curScale = 0.001f;
            }

            m_HurtBar.localScale = new Vector3(curScale, s.y, s.z);
        }
        else
        {
            // Resetting the speed makes the next hit drain slowly again.
            m_HurtBar.localScale = s;
            m_HurtSpeed = 0;
        }
        if (isBoss)
        {
            return;
        }

        if (m_Agent != null)
        {
            // Projects the agent's world anchor to the screen, then into UI space, keeping this
            // bar's own z.
            Vector3 tPos = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(m_Agent.HealthBarPosition);
            tPos = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(tPos);
            this.transform.position = new Vector3(tPos.x, tPos.y, this.transform.position.z);
            // Hides the bar five seconds after the last Set or UpdateValue.
            if (Time.time - m_ShowTime > 5f)
            {
                SetActive(false);
            }
        }
        else
        {
            GameObject.Destroy(gameObject);
        }
    }

    public void Set(AgentUnity ag)
    {
        SetActive(true);
        m_Agent = ag;
        m_BuffIcon.Set(ag.Agent);

        m_ElementSprite.spriteName = "E" + ag.Agent.element;
		m_Bar.sliderValue = ag.Agent.HpPercent;

        if (!isBoss)
        {
            m_Bar.foreground.GetComponent<NGUISprite>().color = FillColor[ag.Agent.teamId];
            (m_HurtBar).GetComponent<NGUISprite>().color = FillColor[ag.Agent.teamId];
        }

        ag.SetHealthBar(this);

        UpdateValue();

        if (isBoss)
        {
            // Overrides the value UpdateValue set and matches the hurt bar, so the bar fills up
            // instead of draining.
            m_Bar.sliderValue = 0f;
            m_HurtBar.localScale = m_Bar.foreground.localScale;
            StartCoroutine(bossStartCoroutine());
        }
        else
        {
            SetActive(true);
        }


    }

    public void UpdateVFX()
    {
    }

    public void MakeEmpty()
    {
        m_Agent = null;
        SetActive(false);
    }

    public void SetActive(bool _show)
    {
        gameObject.SetActive(_show);
    }

    public void UpdateTurn()
    {
    }

    public void SetValue(float val)
    {
        m_Bar.sliderValue = val;
    }

    public void UpdateValue()
    {
        if (m_Agent != null)
        {
            m_Agent.UpdateInfo();
            m_BuffIcon.UpdateInfo();
            m_Bar.sliderValue = m_Agent.Agent.HpPercent;
            m_ShowTime = Time.time;
            SetActive(true);
        }
    }

    System.Collections.IEnumerator bossStartCoroutine()
    {
        float curVal = m_Agent.Agent.HpPercent;
        while (m_Bar.sliderValue < curVal)
        {
            // Rises 0.5 per second, so going from empty to full takes two seconds; the target HP
            // is re-read each frame.
            m_Bar.sliderValue += 0.5f * Time.deltaTime;
            yield return null;
            curVal = m_Agent.Agent.HpPercent;

        }
        m_Bar.sliderValue = m_Agent.Agent.HpPercent;
        yield break;
    }
}
