/// <summary>
/// Tomato is 0, so a default HeroType is Tomato.
/// </summary>
public enum HeroType { Tomato, Onion, Pumpkin, }
/// <summary>
/// è½¬ç›˜çš„ç±»å‹
/// </summary>
public enum TurnplateType { Item = 1, Gem, }
