using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The common popup and the panel stack of PanelManagerCtrl, as the game's screens use them, over frames of the engine
// stand-in; the screens load from the prefab table (src/Resources/prefabs.txt).
public class ScreenTests
{
    /// <summary>
    /// Each frame advances 0.1 s of game time.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step(0.1f);
    }

    static void Clear()
    {
        // Destroy takes effect at the end of a frame, so a zero-length step applies it.
        foreach (GameObject go in Engine.Roots) Object.Destroy(go);
        Engine.Step(0f);
    }

    // A scene's UI root (PanelManagerCtrl, its pools empty) and the first scene's managers that the screens call.
    static Transform MakeUIRoot()
    {
        Clear();
        new GameObject("CS_Main").AddComponent<CS_Main>();
        new GameObject("MenuObject").AddComponent<MenuObject>();
        new GameObject("InputManager").AddComponent<InputManager>();
        GameObject root = new GameObject("UI Root");
        // The root stays inactive until its pools are set, so PanelManagerCtrl's Awake only runs
        // on activation and sees them already filled.
        root.SetActive(false);
        PanelManagerCtrl ctrl = root.AddComponent<PanelManagerCtrl>();
        ctrl.m_MenuPanels = new GameObject[0];
        ctrl.m_MenuDialogs = new GameObject[0];
        root.SetActive(true);
        return root.transform;
    }

    static void Click(Transform button)
    {
        // This is how a button is clicked here. DontRequireReceiver means a button with no handler
        // raises no error.
        button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void ShowPopupShowsItsTextAndItsOkAnswersTheCaller()
    {
        Transform root = MakeUIRoot();
        List<PopupEndResult> answers = new List<PopupEndResult>();

        PanelManagerCtrl.ShowPopup("The mail was sent.", r => answers.Add(r));
        Frames(3);

        Transform dlg = root.Find("PopupS_Dlg");
        Assert.Equal("The mail was sent.", dlg.Find("m_ContentText").GetComponent<NGUILabel>().text);
        Assert.Equal("OK", dlg.Find("m_OkText").GetComponent<NGUILabel>().text);
        // ShowPopup asks no question, so only OK is offered.
        Assert.False(dlg.Find("m_CancelBtn").gameObject.activeSelf);    // ShowPopup asks nothing: OK only
        Assert.Empty(answers);

        Click(dlg.Find("m_OkBtn"));
        Frames(1);

        Assert.Equal(new[] { PopupEndResult.OK }, answers);
        // The dialog is destroyed once it has answered.
        Assert.Null(root.Find("PopupS_Dlg"));
        Clear();
    }

    [Fact]
    public void BringInOpensAPanelAndMoveBackReturnsToTheOneBefore()
    {
        Transform root = MakeUIRoot();
        PanelManagerCtrl.BringIn("HomeLostIsLand_Panel", SwitchType.None);
        Frames(3);
        Assert.Equal("HomeLostIsLand_Panel", PanelManagerCtrl.CurrentPanel.name);

        PanelManagerCtrl.BringIn("HomePve_Panel", SwitchType.None);
        Frames(3);
        Transform pve = root.Find("HomePve_Panel");
        Assert.Same(pve.gameObject, PanelManagerCtrl.CurrentPanel.gameObject);
        Assert.Equal(Vector3.zero, pve.localPosition);
        // The panel left behind is released and later loaded again on the way back.
        Assert.Null(root.Find("HomeLostIsLand_Panel"));                  // the panel left behind is released

        Click(pve.Find("m_BackBtn"));                                     // no onBackDelegate set: Back moves back
        Frames(3);

        Assert.Equal("HomeLostIsLand_Panel", PanelManagerCtrl.CurrentPanel.name);
        Assert.Same(root.Find("HomeLostIsLand_Panel").gameObject, PanelManagerCtrl.CurrentPanel.gameObject);
        Assert.Equal(Vector3.zero, PanelManagerCtrl.CurrentPanel.transform.localPosition);
        Assert.Null(root.Find("HomePve_Panel"));
        Clear();
    }
}
