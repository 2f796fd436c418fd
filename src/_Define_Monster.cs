/// <summary>
/// Monster identifiers come in two numbered tiers of eleven, 1001 to 1011 and 1101 to 1111, and the
/// file also defines shake and coin change kinds.
/// </summary>
public enum MonsterType
{
    None = 1000,
                  HouZi, BaoXiangMiao, DiShu, ChuiZiMiao, XiaoXiong, Zhu, Lang, JianChiLong, DaXiong, ZhangYu, DaXiang,
    XiHaHou = 1101, BaoXiangMiaoTaJiu, KuangGongShu, ChangMaoMiao, TianShiXiong, ChangYaZhu, GongZhuLang, CuiLvLong, ChaoQunXiong, FeiZhangYu, MengMengXiang,
    /// <summary>
    /// Max equals 1112, one past the last monster.
    /// </summary>
    Max
}
public enum MosterSpValue  { SlightShake, CoinToBig, CoinToHalfLong }
public enum CoinChangeType { ToLong, ToBig, ToHalfLong }
