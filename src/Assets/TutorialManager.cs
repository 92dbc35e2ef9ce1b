using UnityEngine;

/// <summary>
/// The running tutorial (0 = the first battle, then the ids of UnlockData.TutorialId, saved as
/// PlayerInfomation.TutorialState). A tutorial runs in the UI scene it is started for (the scene being loaded
/// or the current one) and ends when the player leaves that scene; while it runs, the back key goes to the
/// tutorial (InputManager, InputTutorialManager).
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public enum State
    {
        None = 0,
        Running,
    }

    public static TutorialManager Instance = null;

    public State StateFlag { get; private set; }

    private int m_TutorialID = -1;
    private string m_Scene = null;

    void Awake()
    {
        Instance = this;
        StateFlag = State.None;
    }

    public bool StartTutorial(int tutorialID)
    {
        if (tutorialID < 0)
        {
            return false;
        }
        LogManager.Log_Info("Start tutorial " + tutorialID);
        m_TutorialID = tutorialID;
        m_Scene = null;
        StateFlag = State.Running;
        return true;
    }

    void Update()
    {
        if (StateFlag == State.None)
        {
            return;
        }
        if (m_Scene == null)
        {
            // the scene the tutorial was started with (a LoadScene in the same step counts)
            m_Scene = UIManager.currentScene;
        }
        else if (m_Scene != UIManager.currentScene)
        {
            LogManager.Log_Info("Tutorial " + m_TutorialID + " done");
            StateFlag = State.None;
            m_TutorialID = -1;
        }
    }
}
