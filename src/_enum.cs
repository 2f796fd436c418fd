/// <summary>
/// Small enums for bet level, scene kind, cash prize, server feature switches, number alignment and
/// start activities, with Min, Mid and Max fixed at 0, 1 and 2.
/// </summary>
public enum BetLvlType : int
{
    Min = 0,
    Mid = 1,
    Max = 2,
}

/// <summary>
/// åœºæ™¯ç§ç±»
/// </summary>
public enum sceneType {
    start,	//å¯åŠ¨é¡µé¢
    loading,//åŠ è½½é¡µé¢
    main,	//ä¸»é¡µé¢
    slots
}

public enum CashPrizeType
{
    ChongZhiCard,
    ShoppingCard,
    Invalid,
}

public enum NetSevSwitchType
{
    /// <summary>
    /// Switches start at 1, so FirtCharge is 8 and Max is 9.
    /// </summary>
    CashActivity = 1,
    TimeLimit_8Zhe,
    TimeLimit_7Zhe,
    TimeLimit_6Zhe,
    SlotStage,
    PopGift,
    GiftExchane,
    FirtCharge,
    Max,
}

public enum NumAlignType
{
    Left,
    Right,
    Center,
}

public enum StartActivityType
{
    Libao_1RMB,
    Libai_CW,
    DailySign,
    CashReward,
    GiftExchange,
}
