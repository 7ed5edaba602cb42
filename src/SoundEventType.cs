/// <summary>
/// Serializable enum of twenty events numbered from 0; None is last, at 19, so an unset field
/// defaults to OnStart, not None.
/// </summary>
[System.Serializable]
public enum SoundEventType {
    OnStart,
    OnEnable,
    OnDisable,
    OnVisible,
    OnInvisible,
    OnDestroy,
    OnButtonClick,
    OnCollisionEnter,
    OnCollisionExit,
    OnToggleChange,
    OnTriggerEnter,
    OnTriggerExit,
    OnPointerEnter,
    OnPointerDown,
    Custom,
    OnClick,
    OnBeginDrag,
    OnEndDrag,
    OnDrop,
    None,
}
