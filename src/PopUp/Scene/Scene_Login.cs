/*
 * On UI scene load, brings in the start panel and hides the loading screen.
 */
using UnityEngine;

public class Scene_Login : MonoBehaviour
{

    void Start() { }

    public void OnUISceneLoad()
    {
        PanelManagerCtrl.BringIn("Start_Panel", SwitchType.None);
        UIManager.HideLoad();
    }
}
