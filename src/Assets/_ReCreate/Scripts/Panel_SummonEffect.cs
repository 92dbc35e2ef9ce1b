/*
 * Plays a summon effect. Set chooses a sound and one of two effect objects from the type. A
 * coroutine then asks the dialog manager to close this panel after two seconds. OnDestroy runs
 * OnCloseEffect once, so the caller learns when the effect is gone.
 */
using UnityEngine;
public class Panel_SummonEffect : MonoBehaviour
{
    public delegate void CloseEffect();
    public CloseEffect OnCloseEffect;

    [SerializeField]
    private GameObject m_Coin;

    [SerializeField]
    private GameObject m_Gold;

    // Use this for initialization
    private void Start()
    {       
        
    }
	
	// Update is called once per frame
	void Update () 
    {

	}

    public void Set(int type)
    {
        // Only type 1 picks the coin object and premium sound; any other value, including 0 or
        // negatives, takes the gold branch.
        if (type == 1)
        {
            UISoundManager.instance.Play("UI_Summon_Premium");
            m_Coin.SetActive(true);
        }
        else
        {
            UISoundManager.instance.Play("UI_Summon_SoulCoin");
            m_Gold.SetActive(true);
        }
        StartCoroutine(EffectEnd());   // the effect's end, which its animation's art gave
    }

    System.Collections.IEnumerator EffectEnd()
    {
        yield return new WaitForSeconds(2f);
        // Closing goes through the dialog manager by this object's own name.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    private void OnDestroy()
    {
        if (OnCloseEffect != null)
        {
            OnCloseEffect();
            // Clearing after the call makes the callback run at most once.
            OnCloseEffect = null;
        }

    }
}
