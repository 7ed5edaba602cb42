/// <summary>
/// Serializable enum with two members, Clip at 0 and LoadClip at 1.
/// </summary>
[System.Serializable]
public enum ClipFrom {
    Clip,
    LoadClip
}
