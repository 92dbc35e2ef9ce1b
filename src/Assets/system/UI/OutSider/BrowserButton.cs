/*
 * Holds a page address that defaults to "index.html", and Start puts that default back if the
 * field was left empty.
 */
using UnityEngine;

public class BrowserButton : MonoBehaviour
{
	[SerializeField]
    private string m_Url = "index.html";
    
	private void Start ()
	{
		if (m_Url == string.Empty)
        {
            m_Url = "index.html";
        }
	}
	
	private void OnClick ()
	{
	}
}
