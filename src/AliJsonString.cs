/// <summary>
/// Index check over matching id and text arrays at position i.
/// </summary>
public delegate bool AliJsonStringIndexCheck(string[] stringId, string[] stringData, int i);
