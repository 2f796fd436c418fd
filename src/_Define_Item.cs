/// <summary>
/// Defines item kinds numbered 0 to 9, finer item variants, box kinds that reuse the variants'
/// chest numbers, and spawn, tooltip and effect kinds.
/// </summary>
public enum EItemType             {
    Coin, VCoin, SCoin, Combo, Gem, Egg, CrystalBall,       //Sloté’para
    /// <summary>
    /// Key is written after Chest but holds 7, so the kinds still run from 0 to 9 with no gaps.
    /// </summary>
    Chest = 8, Key = 7,
    LABA = 9,
}
public enum EItemSpVaule   {
    None,
    /// <summary>
    /// Variant numbers do not follow the suffixes: Coin5 is 4 and Coin4 is 6, while Combo1 through
    /// Combo20 are 10 to 29.
    /// </summary>
    Coin1, Coin2, Coin3, Coin5, VCoin1, Coin4, VCoin2, SCoin2, SCoin1,          /*Slotç”±æ‰“ç‚¹éšæœºå½¢æˆ*/
    Combo1, Combo2, Combo3, Combo4, Combo5, Combo6, Combo7, Combo8, Combo9, Combo10, 
    Combo11, Combo12, Combo13, Combo14, Combo15, Combo16, Combo17, Combo18, Combo19, Combo20,  //Slotç”±Slotæ‰“ç‚¹ç”Ÿæˆ
    Ball1, Ball2, 
    Gem1, Gem2, Gem3, Gem4, Gem5, Gem6, Gem7,                                    /*ç‚¸å¼¹åŠ¨ç”»*/
    Egg1, Egg2, Egg3, Egg11, Egg12, Egg13,                                       /*ç‚¸å¼¹åŠ¨ç”»*/
    Chest1, Chest2, Chest3, Chest4,
    Key1, Key2,
    /*Slot*/
    Coin6, Coin7,
    LABA,
    Max
}

/// <summary>
/// Starting at 45 makes each box equal its EItemSpVaule chest variant, from Chest1 at 45 to Chest4
/// at 48.
/// </summary>
public enum BoxType               { Chest1 = 45, Chest2, Chest3, Chest4, }

/// <summary>
/// ç‰©å“ç”Ÿæˆç‚¹
/// </summary>
public enum SpawnPosType
{
    POS_TableTop_orderly, POS_TableTop_together,
    POS_TableCenter_orderly, POS_TableCenter_together,
    POS_TableOut,
}

/// <summary>
/// æ‹¿èµ·Egg/Box/Keyçš„æç¤ºæ–‡å­—
/// </summary>
public enum TooltipType           { NoButton, Button_toShop, Button_transStage, Gift4FstNoCoin, AlphaVersion, TeachBossReward, ToShopOrWatchAD, BuySucess, BuyFail, }
/// <summary>
/// ç©å®¶é†‰ç”Ÿæ¢¦æ­»éšæœºæ·»åŠ çš„å¹»è±¡
/// </summary>
public enum EffPumpkinColor       { Orange = 1, Green, White, }
/// <summary>
/// åº“ä¸´çš„åº“ä¸´å“Ÿå“Ÿå“Ÿ
/// </summary>
public enum EffCongraType         { Empty, Amazing = 2, Fantastic, Bravo, Perfect }
