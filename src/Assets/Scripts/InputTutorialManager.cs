/*
 * Sends the Escape key to the most recently registered callback, but only while a tutorial state
 * is active and the camera lock count is zero. Register puts a callback at the front of a list,
 * and UnRegister falls back to the next one in that list.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputTutorialManager : MonoBehaviour{
	static public InputTutorialManager Instance = null;
	public delegate void voidDelegate();
	List<voidDelegate> m_CallbackStack = new List<voidDelegate>();
	event voidDelegate onBackButton;

	void Awake(){
		Instance = this;
	}
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape) && TutorialManager.Instance.StateFlag != TutorialManager.State.None && CameraTool.lockCount == 0) {
			if (onBackButton != null) {
				onBackButton();
			}
		}			
	}

	public void Register(voidDelegate del){
		m_CallbackStack.Insert (0, del);
		// Only the newest delegate is assigned, so older callbacks stay silent until the newer
		// ones are unregistered.
		onBackButton = del;
	}

	public void UnRegister(voidDelegate del) {
		m_CallbackStack.Remove (del);
		if (m_CallbackStack.Count > 0) {
			onBackButton = m_CallbackStack[0];
		} else {
			onBackButton = null;
		}
	}
}
