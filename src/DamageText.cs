/*
 * Shows a floating number for a health change. Set picks colours and label lines from the sign and
 * flag bits of an HpDeltaInfo, places the text above the agent's model in UI space, and schedules
 * destruction after one second. Meanwhile Update drifts the text upward.
 */
using UnityEngine;
using LogicModule;

public class DamageText : MonoBehaviour {

	[SerializeField]
	private NumItem m_Text;

	[SerializeField]
	private NGUILabel m_Desc;

	private long m_Value;

	private float m_Current = 0;

	// Update is called once per frame
	void Update () 
	{
		// m_Current rises at 1.5 times m_Value per second and is capped at m_Value, so a value of
		// 100 reaches the cap in about 0.67 seconds.
		m_Current += Time.deltaTime * m_Value * 1.5f;
		if ((int)m_Current > m_Value)
		{
			m_Current = m_Value;
		}
		transform.Translate(0, Time.deltaTime * 3, 0);
	}

	[SerializeField]
	private Color m_DamageColor = Color.red;
	[SerializeField]
	private Color m_HealColor = Color.green;
	[SerializeField]
	private Color m_EnhanceColor = Color.red;
	[SerializeField]
	private Color m_CritColor = Color.yellow;

	[SerializeField]
	private NGUITweener m_CritTween;

	public void Set(HpDeltaInfo info)
	{
		// The number is always shown as a positive value; the sign only picks the colour, with
		// zero counting as damage.
		m_Value = (long)Mathf.Abs(info.value);
		m_Text.Set((int)m_Value);
		m_Text.UpdateTablePosition();

		if (info.value <= 0)
		{
			m_Text.SetColor(m_DamageColor);
		}
		else
		{
			m_Text.SetColor(m_HealColor);
		}

		// Each flag bit is tested on its own, so several can apply at once. Labels stack one per
		// line, and later colour choices override earlier ones, so Critical wins over Enhance.
		if ((info.flag & (int)HpDeltaFlag.Enhance) > 0)
		{
			m_Text.SetColor(m_EnhanceColor);
			m_CritTween.enabled = true;
			m_Desc.text += "Bonus\n";
		}

		if ((info.flag & (int)HpDeltaFlag.Critical) > 0)
		{
			m_Text.SetColor(m_CritColor);
			m_CritTween.enabled = true;
			m_Desc.text += "Critical\n";
		}

		if ((info.flag & (int)HpDeltaFlag.Dodge) > 0)
		{
			// A dodge hides the number but keeps the label.
			m_Text.enabled = false;
			m_Desc.text += "Dodge\n";
		}

		if ((info.flag & (int)HpDeltaFlag.Resist) > 0)
		{
			m_Desc.text += "Resist\n";
		}

		if ((info.flag & (int)HpDeltaFlag.Extra) > 0)
		{
			m_Desc.text += "Extra\n";
		}

		// This is copied after all the flag checks so the label takes the number's final colour.
		m_Desc.color = m_Text.color;

		// Only agents with a non-negative team id are repositioned. The point at model height
		// above the agent is projected to screen space by the main camera, then into UI world
		// space by the UI camera, and the text keeps its own z.
		if (MainGameUnity.instance.agentDict[info.agentId].Agent.teamId >= 0)
		{
			var scrpos = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(MainGameUnity.instance.agentDict[info.agentId].transform.position + Vector3.up * MainGameUnity.instance.agentDict[info.agentId].ModelHeight);
			scrpos = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(scrpos);
			transform.position = new Vector3(scrpos.x, scrpos.y, transform.position.z);
		}
		
		Destroy(gameObject, 1);
	}
}
