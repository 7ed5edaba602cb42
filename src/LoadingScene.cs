/*
 * Drives a loading-screen slider from the events of SceneFlow's next loader and survives scene
 * changes until that loader signals the end. Awake subscribes four handlers. Progress reports
 * either move the slider directly or set a target that Update eases toward. The final event
 * unsubscribes the handlers, destroys the object and sends a one-time entry report to an SDK.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Game.Core;
using UnityEngine.UI;
using System;
using Game.Util;
using ConfigTables;
using App.Clicks;

public class LoadingScene : MonoBehaviour
{
    private Slider m_progressSlider;

    private Transform loadingPanel;

    [NonSerialized]
    public bool smoothMode = true;
    /// <summary>
    /// Eases the displayed value toward the latest target; Update steps it once per frame.
    /// </summary>
    SmoothProgress loadingProgress = new SmoothProgress();


    void Awake()
    {
        if (SceneFlow.Instance.GetNextLoader() != null)
        {
            // onProgressChanged resets the bar through OnLoadStart, and onLoaded carries the
            // progress value to OnLoadProgress.
            SceneFlow.Instance.GetNextLoader().onProgressChanged += OnLoadStart;
            SceneFlow.Instance.GetNextLoader().onLoaded += OnLoadProgress;
            // ProgressReached is handed to the loader; in smooth mode it reports true only after
            // the eased bar completes.
            SceneFlow.Instance.GetNextLoader().onFinished += ProgressReached;
            SceneFlow.Instance.GetNextLoader().onFinishedWait += OnLoadFinish;
        }

        // This keeps the screen alive across the scene switch; OnLoadFinish destroys it
        // explicitly.
        DontDestroyOnLoad(this.gameObject);
        Transform panel = this.transform.Find(Localization.StringTable.GetString958());
        if (panel != null)
        {
            m_progressSlider = panel.GetComponent<Slider>();
        }

        SmoothProgress.SmoothOptions floatWrapper = new SmoothProgress.SmoothOptions(1.0f, 30.0f);
        loadingProgress.SetWrapper(floatWrapper);
        m_progressSlider.value = 0.0f;
    }

    void Update()
    {
        if (smoothMode && loadingProgress.MoveNext())
        {
            m_progressSlider.value = loadingProgress.Current;
        }
    }

    public bool ProgressReached()
    {
        return smoothMode ? loadingProgress.IsComplete() : true;
    }

    private void OnLoadStart()
    {
        m_progressSlider.value = 0;

        loadingProgress.Reset();
    }

    private void OnLoadProgress(float progress)
    {
        // StoreChannel loaders skip easing, so their reports set the slider immediately.
        if (smoothMode && !(SceneFlow.Instance.GetNextLoader() is StoreChannel))
        {
            loadingProgress.SetTargetValue(progress);
        }
        else
        {
            m_progressSlider.value = progress;
        }
       
    }

    private void OnLoadFinish()
    {
        if (SceneFlow.Instance.GetNextLoader() != null)
        {
            // Unsubscribing stops the loader from calling handlers of this destroyed object on a
            // later load.
            SceneFlow.Instance.GetNextLoader().onProgressChanged -= OnLoadStart;
            SceneFlow.Instance.GetNextLoader().onLoaded -= OnLoadProgress;
            SceneFlow.Instance.GetNextLoader().onFinished -= ProgressReached;
            SceneFlow.Instance.GetNextLoader().onFinishedWait -= OnLoadFinish;
        }

        Destroy(this.gameObject);
        // Destroy takes effect at the end of the frame, so the SDK report below still runs.
        SendInfoSDKEntryGameView();
    }

    
    private void SendInfoSDKEntryGameView()
    {
        // The PlayerPrefs flag is set to 1 only after a send, so the report goes out once per
        // device; while UseSDK is false nothing is sent and the flag stays 0.
        if (QuametroSDKManager.UseSDK() && PlayerPrefs.GetInt(Localization.StringTable.GetEntryGameFlagKey(), 0) == 0)
        {
            Debug.Log(Localization.StringTable.GetString959());
            QuametroSDKManager.SetSendInfo(Localization.StringTable.GetChannelNoInfoKey(), PlayerProfile.ChannelRouter.GetPlayerChNo().ToString());
            Debug.Log(Localization.StringTable.GetString960() + PlayerProfile.ChannelRouter.GetPlayerChNo().ToString());
            QuametroSDKManager.SetSendInfo(Localization.StringTable.GetString961(), PlayerProfile.ChannelRouter.GetOpenId());
            Debug.Log(Localization.StringTable.GetString962() + PlayerProfile.ChannelRouter.GetOpenId());
            QuametroSDKManager.SendInfo(Localization.StringTable.GetEntryGameViewEvent());
            Debug.Log(Localization.StringTable.GetString963());
            PlayerPrefs.SetInt(Localization.StringTable.GetEntryGameFlagKey(), 1);
        }
    }
}
