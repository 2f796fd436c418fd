/// <summary>
/// åˆå¹¶æ•ˆæœ  
/// </summary>
public enum SlotEffType  { NSame, NumberLine, AddJackpot }

/// <summary>
/// Stoped is 0, so a default SlotState means stopped.
/// </summary>
public enum SlotState
{//è½¬è½´çŠ¶æ€
    Stoped,     //åœæ­¢ä¸­
    Moving,     //è½¬åŠ¨ä¸­ï¼Œé™æ­¢åœ¨åˆ¶å®šçš„ä½ç½®
    NaturlStopping,  //ç»“æ¡ˆå‡é€Ÿåœæ­¢ä¸­
    UnnaturalStopping,//ç»“æ¡ˆç¬é—´åœæ­¢ä¸­
    Resulting   //è½¬å®Œè®¡ç®—è¯æ¡ç»“æœä¸­
}
