/// <summary>
/// é¦–æ€ªå¼•å¯¼
/// </summary>
public enum TeachType_View 
{ 
    /// <summary>
    /// Values are positional; inserting an entry shifts every later one, Max included.
    /// </summary>
    FirstEnter,             //é¦–æ¬¡è¿›å…¥
    KillMon_coin,           //é¦–æ¬¡æ€ªç‰©æ‰è½çš„é‡‘å¸ç‚¸å¼¹
    KillMon_LaBa,           //é¦–æ¬¡æ€ªç‰©æ‰è½çš„CrystalBall
    LaBa_result,            //é¦–æ¬¡LABAç»“æœ
    KillMon_coinToLong,     //é¦–æ¬¡ç‚¸2ä¸ªCoin ç»Ÿä¸€æˆé•¿æ¡
    KillMon_coinToBig,      //07-å‰åˆç»™å·± 
    KillMon_tableShake,     //é¦–æ¬¡è¯•å›¾æŠ“Tableä¼šè§¦å‘éœ‡åŠ¨
    FirstBoss,              //é¦–ä¸ªBossæç¤º
    GetGem,                 //é¦–æ¬¡æ‰è½å®çŸ³
    GetJackpot,             //é¦–æ¬¡è·å–Jackpot
    GetCombo,               //é¦–æ¬¡è·å–Combo
    GetKeyOrBox,            //é¦–æ¬¡è·å–å®ç®±åŠé’¥åŒ™
    CoinChangeValue,        //é‡‘å¸æ”¹å˜å€¼ç±»å‹
    SwitchScene,            //åˆ‡æ¢æ¸¸æˆåœºæ™¯
    TimeBox,                //å–è´¦å®ç®±
    /*Slot*/
    FirstEnter_Slot,        //é¦–æ¬¡è¿›å…¥Slotåœºæ™¯
    FirstStart_Slot,        //è¿›å…¥Slotéœ€è¦ç‚¹å‡»æµ“å¸æŒ‰é’®çš„ å¼•å¯¼æç¤ºè¯­
    JackpotGetTip_Slot,     //é¦–æ¬¡å¼•å¯¼è·å¾—jackpot
    JackpotAddTip_Slot,     //é¦–æ¬¡sloté¦–æ¬¡åˆå¹¶æ—¶è·å¾—å°Jackpot
    SlideToStage,           //Slotæ‰“ç‚¹æ»‘åˆ°Stageé¡µé¢æç¤º
    /// <summary>
    /// Max is the entry count; Slot entries follow TimeBox so earlier values keep their numbers.
    /// </summary>
    Max,
}
/// <summary>
/// Separate from TeachType_View; both start at 0, so their values overlap.
/// </summary>
public enum TeachType_Guide
{
    Suit_enter,         //è¿›å…¥SlotèœåŠŸèƒ½
    Suit_mix,           //åˆå¹¶èœåŠŸèƒ½
    Suit_mixReward,     //åˆå¹¶èœæˆåŠŸ
    Suit_getSkill,      //è·å¾—çš„æŠ€èƒ½åˆå¹¶ æç¤ºå¯ä»¥å»G9
    Suit_skillPower,    //æŠ€èƒ½åˆå¹¶åï¼Œç‚¹å‡»ä»»æ„å¤„ è§¦å‘
}
