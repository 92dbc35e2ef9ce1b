/*
 * Options dialog with sound and music checkboxes. A stored config value of 0 means on, which is
 * shown as checked. Toggling a box changes the SoundManager volume at once, either restoring the
 * old volume or setting 0. OK writes 0 or 1 to PlayerPrefs, saves, and shrinks m_Composite over
 * 0.2 s; the dialog is destroyed when that tween finishes. The registered back input destroys the
 * dialog directly, without writing the preferences.
 */
using UnityEngine;

public class Panel_Options : MonoBehaviour {

    [SerializeField]
    private NGUICheckbox m_SoundCheckBox;

    [SerializeField]
    private NGUICheckbox m_MusicCheckBox;

    [SerializeField]
    private XUIButton m_OKBtn;

    [SerializeField]
    private GameObject m_Composite;

	// Use this for initialization
	void Start () {
        m_OKBtn.AddClickDelegate(OKDelegate);

        //sound
        if (GameConfig.GetConfigInt(GameConfig.KEY_SoundOnOff) == 0)
        {
            // Only a stored 0 checks the box; any other value leaves it unchecked.
            m_SoundCheckBox.isChecked = true;
        }
        else
        {
            m_SoundCheckBox.isChecked = false;
        }

        //music
        if (GameConfig.GetConfigInt(GameConfig.KEY_MusicOnOff) == 0)
        {
            m_MusicCheckBox.isChecked = true;
        }
        else
        {
            m_MusicCheckBox.isChecked = false;
        }

        // Subscribed after the initial isChecked assignments, so those assignments cannot reach
        // these handlers.
        m_SoundCheckBox.onStateChange += SoundOnChange;
        m_MusicCheckBox.onStateChange += MusicOnChange;

        // Registered for both normal and tutorial input; both are removed in OnDestroy.
        InputManager.Instance.Register(ICloseDelegatePanel);
        InputManager.Instance.RegisterForTutorial(ICloseDelegatePanel);
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICloseDelegatePanel);
        InputManager.Instance.UnRegisterForTutorial(ICloseDelegatePanel);
    }

    void SoundOnChange(bool value)
    {
        if (value)
        {
            // Restores the previously kept volume instead of a fixed level.
            SoundManager.Instance.MainSoundVolume = SoundManager.Instance.OldMainSoundVolume;
        }
        else
        {
            SoundManager.Instance.MainSoundVolume = 0;
        }
    }

    void MusicOnChange(bool value)
    {
        if (value)
        {
            SoundManager.Instance.MainMusicVolume = SoundManager.Instance.OldMainMusicVolume;
        }
        else
        {
            SoundManager.Instance.MainMusicVolume = 0;
        }
	}
	
	void OKDelegate(GameObject obj)
	{
        // Inverse of the mapping read in Start: checked is stored as 0, unchecked as 1.
        if (m_SoundCheckBox.isChecked)
        {
            PlayerPrefs.SetInt(GameConfig.KEY_SoundOnOff, 0);
        }
        else
        {
            PlayerPrefs.SetInt(GameConfig.KEY_SoundOnOff, 1);
        }
        
        if (m_MusicCheckBox.isChecked)
        {
            PlayerPrefs.SetInt(GameConfig.KEY_MusicOnOff, 0);
        }
        else
        {
            PlayerPrefs.SetInt(GameConfig.KEY_MusicOnOff, 1);
        }

        PlayerPrefs.Save();
        
        TweenScale ts = TweenScale.Begin(m_Composite, 0.2f, new Vector3(0.01f, 0.01f, 0.01f));
        ts.method = NGUITweener.Method.EaseOut;
        // The dialog closes only after the shrink tween ends.
        ts.onFinished += ClosePanel;
	}

    void ClosePanel(NGUITweener tTween)
    {
        ICloseDelegatePanel();
    }

    void ICloseDelegatePanel()
    {
        PanelManagerCtrl.DestroyDialog("Options_Dlg");
    }
	
}
