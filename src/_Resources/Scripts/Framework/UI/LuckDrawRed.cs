/*
 * Turns a red marker on while the shop free draw count or either of two bank amounts is above
 * zero. Start subscribes to two MenuObject events and checks once right away, so the marker is
 * correct before any event fires. OnDestroy removes both handlers so the singleton no longer calls
 * this object.
 */
using UnityEngine;

public class LuckDrawRed : MonoBehaviour {

    [SerializeField]
    GameObject m_RedIcon;

    void Start()
    {
        MenuObject.Instance.onUpdateFreeShopCardBagBegin += On_UpdateFreeShopCardBagBegin;
        MenuObject.Instance.onUpdateFreeDrawCount += onUpdateFreeDrawCount;
        onUpdateFreeDrawCount();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateFreeShopCardBagBegin -= On_UpdateFreeShopCardBagBegin;
        MenuObject.Instance.onUpdateFreeDrawCount -= onUpdateFreeDrawCount;
    }
    
    void Update()
    {
    }

    /// <summary>
    /// The event arguments are not used; any card bag update just reruns the same three-count
    /// check.
    /// </summary>
    public void On_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
    {
        onUpdateFreeDrawCount();
    }

    void onUpdateFreeDrawCount()
    {
        int shopFreeCount = PlayerInfomation.Instance.ShopFreeDrawCount;
        int cardbagCount = PlayerInfoDataTool.GetBankNum(30003);
        int empCount = PlayerInfoDataTool.GetBankNum(30002);
        if (cardbagCount > 0 || shopFreeCount > 0 || empCount > 0)
        {
            NGUITools.SetActive(m_RedIcon, true);
        }
        else
        {
            NGUITools.SetActive(m_RedIcon, false);
        }


    }

}
