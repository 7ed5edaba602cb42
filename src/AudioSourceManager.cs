/*
 * Pools AudioSource objects cloned from a template child and hands them out by an integer id the
 * caller chooses, with sources in use and idle sources held in two dictionaries. AddChild hands
 * out a source, reusing an idle one before cloning the template. ResetPool(id) pauses a source,
 * clears its clip and moves it to idle, and FixedUpdate does the same every five seconds for every
 * in-use source that is not playing. ReleasePool destroys every pooled object, and a separate
 * named child supplies the background music source.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Localization;

public class AudioSourceManager : MonoBehaviour
{
    public static AudioSourceManager Instance = null;

    /// <summary>
    /// In-use sources keyed by the caller's id; ResetPool moves them to unUsePoolDic.
    /// </summary>
    Dictionary<int, AudioSource> usePoolDic = new Dictionary<int, AudioSource>();
    /// <summary>
    /// Idle sources, paused with their clip cleared, waiting for GetObj to hand them out again.
    /// </summary>
    Dictionary<int, AudioSource> unUsePoolDic = new Dictionary<int, AudioSource>();

    private readonly string emptyChildName = StringTable.GetString888();
    private readonly string bgMusicChildName = StringTable.GetString889();

    /// <summary>
    /// Static, so the cached children are shared by every instance; a destroyed Transform compares
    /// equal to null, so the getters below look it up again.
    /// </summary>
    static GameObject go;
    static Transform tr;
    static Transform emptyChild;
    static Transform bgMusicChild;


    /// <summary>
    /// Seconds since the last periodic sweep; interval is the sweep period.
    /// </summary>
    float intervalT;
    int interval = 5; //秒
    /// <summary>
    /// Ids are gathered here first because usePoolDic cannot change while it is being enumerated.
    /// </summary>
    List<int> usePoolUnUseList = new List<int>();

    void Awake()
    {
        Instance = this;

        tr = transform;

        go = this.gameObject;
    }

    /// <summary>
    /// Template cloned by CreateChild, found by name on first use and cached.
    /// </summary>
    Transform EmptyChild
    {
        get
        {
            if (emptyChild != null)
            {
                return emptyChild;
            }    

            emptyChild = tr.Find(emptyChildName);

            return emptyChild;
        }
    }

    Transform BgMusicChild
    {
        get
        {
            if (bgMusicChild != null)
            {
                return bgMusicChild;
            }

            bgMusicChild = this.transform.Find(bgMusicChildName);

            return bgMusicChild;
        }
    }


    void FixedUpdate()
    {
        intervalT += Time.fixedDeltaTime;
        if (intervalT >= interval)
        {
            intervalT = 0;
            this.ResetPool();
        }
    }

    /// <summary>
    /// Returns an idle source from GetObj when one exists, otherwise a fresh clone of the template
    /// with an AudioSource ensured.
    /// </summary>
    public AudioSource AddChild(int instanceID)
    {
        AudioSource audioSource;
        // Any source already in use under this id is destroyed first, because the Add calls below
        // and in GetObj throw on a duplicate key.
        if (usePoolDic.TryGetValue(instanceID, out audioSource) && audioSource)
        {
            audioSource.Pause();
            Destroy(audioSource.gameObject);
        }
        usePoolDic.Remove(instanceID);

        audioSource = GetObj(instanceID);

        if (audioSource != null)
        {
            // A reused source may come from another id's entry, so it is renamed for this one.
            audioSource.gameObject.name = instanceID.ToString();
            return audioSource;
        }

        GameObject itemGo = CreateChild(instanceID.ToString());

        audioSource = itemGo.GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = itemGo.AddComponent<AudioSource>();
        }
        usePoolDic.Add(instanceID, audioSource);

        return audioSource;
    }

    /// <summary>
    /// Clones the template under this object with a reset local transform; returns null if the
    /// template child is missing.
    /// </summary>
    GameObject CreateChild(string name)
    {
        if (EmptyChild == null)
        {
            Debug.LogWarning(StringTable.GetString890());
            return null;
        }

        GameObject pGo = null;
        pGo = Object.Instantiate(EmptyChild.gameObject);
        pGo.name = name;



        if (go != null)
        {
            Transform itemTr = pGo.transform;
            itemTr.SetParent(go.transform);
            itemTr.localPosition = Vector3.zero;
            itemTr.localRotation = Quaternion.identity;
            itemTr.localScale = Vector3.one;
            itemTr.transform.SetAsLastSibling();
        }

        return pGo;
    }


    public AudioSource GetBGMusicAudioSource()
    {
        if (BgMusicChild == null)
        {
            Debug.LogWarning(StringTable.GetString891());
            return null;
        }
        return BgMusicChild.GetComponent<AudioSource>();
    }


    /// <summary>
    /// Moves an idle source into the in-use pool under instanceID: preferably the one idle under
    /// that same id, otherwise the first entry the dictionary enumerates. Returns null when no idle
    /// source remains.
    /// </summary>
    AudioSource GetObj(int instanceID)
    {
        AudioSource audioSourceTemp = null;

        if (unUsePoolDic.Count <= 0)
        {
            return null;
        }


        //检查管理器中是否包含Key值
        if (unUsePoolDic.TryGetValue(instanceID, out audioSourceTemp))
        {
            //以上为空閒可用，使用原來的Object
            unUsePoolDic.Remove(instanceID);
            if (audioSourceTemp)
            {
                usePoolDic.Add(instanceID, audioSourceTemp);
                audioSourceTemp.Pause();
                return audioSourceTemp;
            }
            // The entry for this id held a destroyed source and has been removed; if it was the
            // last, nothing is left to hand out.
            if (unUsePoolDic.Count <= 0)
            {
                return null;
            }
        }

        //以下為空閒可用，但是原來Object都已被刪除或不在管理中，以第一個代替

        IEnumerator iterator = unUsePoolDic.GetEnumerator();
        iterator.MoveNext();
        KeyValuePair<int, AudioSource> current = ( KeyValuePair<int, AudioSource> )iterator.Current;

        audioSourceTemp = current.Value;
        unUsePoolDic.Remove(current.Key);
        usePoolDic.Add(instanceID, current.Value);

        audioSourceTemp.Pause();

        return audioSourceTemp;
    }

    /// <summary>
    /// -1 is what PlaySound passes when no pooled source is used. The indexer below replaces any
    /// idle entry already held under this id.
    /// </summary>
    public void ResetPool(int instanceID)
    {
        if (instanceID == -1)
        {
            return;
        }

        if (usePoolDic.ContainsKey(instanceID))
        {
            AudioSource audioSource = usePoolDic[instanceID];
            if (null != audioSource)
            {
                audioSource.gameObject.name = StringTable.GetString892();
                audioSource.Pause();
                audioSource.clip = null;
            }

            unUsePoolDic[instanceID] = audioSource;
            usePoolDic.Remove(instanceID);
        }
    }

    /// <summary>
    /// Also reclaims paused sources, since a paused source is not playing.
    /// </summary>
    public void ResetPool()
    {
        usePoolUnUseList.Clear();

        IEnumerator iterator = usePoolDic.GetEnumerator();
        while (iterator.MoveNext())
        {
            KeyValuePair<int, AudioSource> current = (KeyValuePair<int, AudioSource>)iterator.Current;
            AudioSource audioSource = current.Value;
            if (null != audioSource && !audioSource.isPlaying)
            {
                usePoolUnUseList.Add(current.Key);
            }
        }

        for (int i = 0; i < usePoolUnUseList.Count; i++)
        {
            ResetPool(usePoolUnUseList[i]);
        }
    }

    // 释放AuidoSource对象池
    public void ReleasePool()
    {
        DestroyPool(usePoolDic);
        DestroyPool(unUsePoolDic);
    }

    /// <summary>
    /// Destroys each source's GameObject, then empties the dictionary.
    /// </summary>
    private void DestroyPool(Dictionary<int, AudioSource> poolDic)
    {
        IEnumerator iterator = poolDic.GetEnumerator();
        while (iterator.MoveNext())
        {
            KeyValuePair<int, AudioSource> current = (KeyValuePair<int, AudioSource>)iterator.Current;
            AudioSource audioSource = current.Value;
            if (null != audioSource)
            {
                Destroy(audioSource.gameObject);
            }
        }
        poolDic.Clear();
    }
}
