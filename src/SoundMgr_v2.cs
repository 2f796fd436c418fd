//ä¿®æ”¹æ—¶è¯·åŒæ­¥ä¿®æ”¹äº‘è§„åˆ™ä¸­çš„å®šä¹‰ (720å¤´åƒ const _KEY_SBGM_v2, _KEY_SSE_v2)
/// <summary>
/// æ‰€æœ‰éŸ³æ•ˆ
/// </summary>
public enum SoundType {
    //System
    sys_button01, sys_button02, sys_button03, sys_button04, sys_button05, sys_lvup, sys_mixreward,
    sys_reward01,  sys_buy, //3
    //Game
    game_coindown, game_getcoin, game_getspecial, game_punch01, game_punch02,
    game_punch03, game_slot, game_slot_stop, game_spin, sys_slide, 
    /// <summary>
    /// Values come from declaration order alone, so inserting or removing a sound shifts every
    /// later value, Max included.
    /// </summary>
    game_newmonster, sys_spingem, sys_spincoin,  //13
    //æ€ªç‰©æ­»äº¡59(æ¯ä¸ª1ä¸ªNum) 
    monster_01_death, monster_02_death, monster_03_death, monster_04_death, monster_05_death, monster_06_death,
    /// <summary>
    /// The eleven monster death sounds sit in a row, from monster_01_death to monster_11_death.
    /// </summary>
    monster_07_death, monster_08_death, monster_09_death, monster_10_death, monster_11_death, //11
    //æŠ€èƒ½ 12
    game_skill1fire, game_wall, game_coinbig, game_timebox, sys_cover, sys_gemget, sys_skillcooldown, 
    sys_slotsuccess, sys_mixsuccess, sys_openbox,
    sys_jackpotget, game_boxmiss, sys_openegg,   //13
    game_7gemsmix, //åˆæˆ7å®çŸ³   //2
    sys_unlock, //3
    //Slot
    sys_slotslvup, sys_slotsreward1, sys_slotsreward2, sys_slotsreward3, sys_slotsreward4, sys_slotsbigreward,//6
    slots_pumpkin01, slots_pumpkin02, slots_pumpkin03, slots_castle, slots_goldhouse, slots_box, slots_coin, //7
    slots_key01, slots_key02, slots_number, game_coin_fly,  //4
    /// <summary>
    /// Max comes after the last sound, so its integer value equals the number of sound types
    /// declared above.
    /// </summary>
    Max,
}

/// <summary>
/// Background music tracks, numbered from zero; Max equals eight, the number of tracks.
/// </summary>
public enum BgMusicType {
    bgm_login, bgm_skill1, bgm_skill2, bgm_spin1, bgm_stage1, bgm_stage2, bgm_throwball, bgm_3rdslots,
    Max,
}
