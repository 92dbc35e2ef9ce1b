// The luck-draw shop items by their SShopItemInfo.type (gold 1x, 10x, free; coin 1x, 10x, free).
public enum LuckDrawType
{
    eGoldSingle = 11,
    eGoldTen = 12,
    eGoldFree = 13,
    eCoinSingle = 21,
    eCoinTen = 22,
    eCoinFree = 23,
}

// Keys of PlayerInfomation.KeyValueRMap (the server's EKeyType).
public enum KVEnum
{
    KV_FREE_DRAW = EKeyType.eKeyType_DrawFreeCard,
}
