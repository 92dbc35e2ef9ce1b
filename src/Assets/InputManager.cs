/*
 * Routes the Escape (Android back) key to the most recently registered handler. Normal and
 * tutorial handlers are kept on separate stacks, and which one runs depends on the tutorial flag,
 * the camera lock count and whether the browser UI is visible. Each stack's front entry is
 * mirrored into an event field that `Update` invokes.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour {
    public delegate void voidDelegate();
    private List<voidDelegate> m_CallbackStack = new List<voidDelegate>();
    private List<voidDelegate> m_CallbackStackForTutorial = new List<voidDelegate>();

    public static InputManager Instance = null;

    private event voidDelegate onBackButton = null;
    private event voidDelegate onTutorialBackButton = null;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The normal handler runs when there is no tutorial and no camera lock, or whenever
            // the browser UI is visible. During a tutorial with no lock, the tutorial handler
            // runs, or the pause dialog opens if there is none. While locked, with the browser
            // hidden, the key does nothing.
            if ((TutorialManager.Instance.StateFlag == 0 && CameraTool.lockCount == 0) 
                || (Browser.Instance.ui != null && Browser.Instance.ui.visible))
            {
                if (onBackButton != null)
                {
                    onBackButton();
                }
            }
            else if (TutorialManager.Instance.StateFlag != 0 && CameraTool.lockCount == 0)
            {
                if (onTutorialBackButton != null)
                {
                    onTutorialBackButton();
                }
                else
                {
                    PanelManagerCtrl.ShowDialog("GamePause_Dlg");
                }
            }
        }
    }

    /// <summary>
    /// Pushes onto the front, so the newest registration handles the key. For example, registering
    /// A and then B makes B active.
    /// </summary>
    public void Register(voidDelegate del)
    {
        m_CallbackStack.Insert(0, del);
        onBackButton = del;
    }

    /// <summary>
    /// Removes the first matching entry and falls back to whatever is now at the front. Removing B
    /// restores A; removing A while B is on top leaves B active. A handler registered twice keeps
    /// one copy after one removal.
    /// </summary>
    public void UnRegister(voidDelegate del)
    {
        m_CallbackStack.Remove(del);

        if (m_CallbackStack.Count > 0)
        {
            onBackButton = m_CallbackStack[0];
        }
        else
        {
            onBackButton = null;
        }
    }

    /// <summary>
    /// Same stack rule as `Register`, applied to the handlers used while a tutorial is running.
    /// </summary>
    public void RegisterForTutorial(voidDelegate del)
    {
        m_CallbackStackForTutorial.Insert(0, del);
        onTutorialBackButton = del;
    }

    /// <summary>
    /// If the tutorial stack empties, Escape during a tutorial opens the pause dialog instead.
    /// </summary>
    public void UnRegisterForTutorial(voidDelegate del)
    {
        m_CallbackStackForTutorial.Remove(del);

        if (m_CallbackStackForTutorial.Count > 0)
        {
            onTutorialBackButton = m_CallbackStackForTutorial[0];
        }
        else
        {
            onTutorialBackButton = null;
        }
    }
}
