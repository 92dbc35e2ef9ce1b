//客户端回调接口
public interface ProtocolShop_ICallbackReceiver
{
    /// <summary>
    /// Apart from opening and time, every callback passes back the EShopType it concerns.
    /// </summary>
    void On_ShopShopOpen_succeed(  vectorInt Shop );//刷新商店打开数据成功 
    void On_ShopTime_failed( EServerErrorType ErrorCode );
    void On_ShopDatas_succeed( EShopType Type,   ShopDatas Datas );//同步商店数据成功 
    void On_ShopDatas_failed( EShopType Type, EServerErrorType ErrorCode );//同步商店数据失败 
    void On_ShopRefresh_succeed( EShopType Type,   ShopDatas Datas );//商店刷新成功 
    void On_ShopRefresh_failed( EShopType Type, EServerErrorType ErrorCode );//商店刷新失败 
    void On_ShopBuy_succeed( EShopType Type,  int Id );//购买成功 
    /// <summary>
    /// A failed purchase repeats the item Id along with the shop type, so the receiver can match it
    /// to the attempt that failed.
    /// </summary>
    void On_ShopBuy_failed( EShopType Type,  int Id, EServerErrorType ErrorCode );//购买失败 
}
