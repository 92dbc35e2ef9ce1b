/*
 * On UI scene load, immediately hands off to the Menu_Login scene.
 */
using UnityEngine;

public class Scene_Start : MonoBehaviour
{


    void Start() { }

    public void OnUISceneLoad()
    {//[GameLogic]
        UIManager.LoadScene("Menu_Login");
    }
}
