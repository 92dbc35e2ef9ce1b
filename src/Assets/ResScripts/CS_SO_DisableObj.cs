/*
 * Sets the referenced object active to startState when a wave starts and to endState when it ends;
 * nothing happens while obj is unassigned.
 */
using UnityEngine;

public class SO_DisableObj : MonoBehaviour
{
    public bool startState;
    public bool endState;
    public GameObject obj;

    void Start()
    {
        
    }

    void OnNewWaveStart()
    {
        if (obj != null)
        {
            obj.SetActive(startState);
        }
    }
    void OnNewWaveEnd()
    {
        if (obj != null)
        {
            obj.SetActive(endState);
        }
    }
}
