/// <summary>
/// A two-state flag where _true is 0 and _false is 1, the reverse of the usual integer truth.
/// </summary>
public enum _bool                 { _true, _false }
