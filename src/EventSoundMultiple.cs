/*
 * Plays a sound picked from groups of SoundClass entries, with one group per event type, and adds
 * begin-drag, end-drag and drop events to those AudioBase raises. IsSelectEventType chooses the
 * group and an entry in it. PlaySound then passes that entry to AudioBase's playback path with the
 * release and length callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SLua;
using Game.Core;
using Callbacks;



[CustomLuaClass]
[RequireComponent(typeof(AudioSource))]
public class EventSoundMultiple : AudioBase , IBeginDragHandler , IDropHandler , IEndDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (AudioManager.Instance == null)
        {
            return;
        }
        this.PlaySound(SoundEventType.OnBeginDrag);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (AudioManager.Instance == null)
        {
            return;
        }
        this.PlaySound(SoundEventType.OnEndDrag);
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (AudioManager.Instance == null)
        {
            return;
        }
        this.PlaySound(SoundEventType.OnDrop);
    }

    public void PlayCustom()
    {
        if (AudioManager.Instance == null)
        {
            return;
        }
        this.PlaySound(SoundEventType.Custom);
    }

    protected override void PlaySound(SoundEventType eventType)
    {
        if (AudioManager.Instance == null)
        {
            return;
        }
        SoundClass soundClass = this.IsSelectEventType(eventType);
        if (soundClass == null)
        {
            return;
        }
        base.PlaySound(soundClass, new ReleaseCallback(this.ReleaseAudioSource), new ClipLengthCallback(base.GetAudioClipLength));
    }

    /// <summary>
    /// Only the first group with the matching event type is used; an empty group, or a play type
    /// other than Random or Sequence, yields null.
    /// </summary>
    public override SoundClass IsSelectEventType(SoundEventType _eventType)
    {
        SoundClass result = null;
        if (this.soundClassGroupList.Count <= 0)
        {
            // An empty group list logs a warning and plays nothing.
            Debug.LogWarning("工程中没有设置id为0的音频");
            return result;
        }
        for (int i = 0; i < this.soundClassGroupList.Count; i++)
        {
            if (this.soundClassGroupList[i].eventType == _eventType)
            {
                if (this.soundClassGroupList[i].SoundClassList.Count <= 0)
                {
                    break;
                }
                if (this.soundClassGroupList[i].playType == PlayType.Random)
                {
                    // Random.Range with int arguments excludes the upper bound, so for 3 entries
                    // the index is 0, 1 or 2.
                    int index = UnityEngine.Random.Range(0, this.soundClassGroupList[i].SoundClassList.Count);
                    result = this.soundClassGroupList[i].SoundClassList[index];
                }
                else if (this.soundClassGroupList[i].playType == PlayType.Sequence)
                {
                    // playIndex moves on after each pick, so the group plays its entries in turn.
                    int index2 = this.soundClassGroupList[i].playIndex++;
                    // The modulo wraps the counter: with 3 entries, successive picks are 0, 1, 2,
                    // 0, 1.
                    result = this.soundClassGroupList[i].SoundClassList[index2 % this.soundClassGroupList[i].SoundClassList.Count];
                }
                break;
            }
        }
        // The chosen SoundClass's eventType is overwritten with the requested type, which changes
        // the stored entry itself.
        if (result != null && result.eventType != _eventType)
        {
            result.eventType = _eventType;
        }
        return result;
    }

    public List<SoundClassGroup> soundClassGroupList = new List<SoundClassGroup>();
}
