/// <summary>
/// Serializable enum: None 0, Stop 1, FadeOut 2; an unset field is None.
/// </summary>
[System.Serializable]
public enum SoundStopMode {
    None,
    Stop,
    FadeOut
}
