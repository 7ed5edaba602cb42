/*
 * Drives a unit's HP slider and lifetime countdown. It finds the Slider and UITimer in its
 * children on first use and caches them. hpty chooses whether the slider shows hp directly or as
 * one minus hp. SetLifeCycle starts the countdown only once; OnDisable clears that latch, sets the
 * timer slider back to full and hides the timer.
 */
using SLua;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UGUIFollowTarget))]
public class UGUIHUDFix : MonoBehaviour
{
    [SerializeField]
    private Game.Core.Toggle hpty = Game.Core.Toggle.Desc;
    #region variable
    private Slider _bloodHp;

    private UITimer _uiTimer;

    private bool isSetLifeCycle;

    #endregion variable

    /// <summary>
    /// The latch is cleared before InitTimer so its guard passes and the slider resets to 1; if no
    /// timer was ever fetched, the cached reference is null and both calls do nothing.
    /// </summary>
    void OnDisable()
    {
        isSetLifeCycle = false;
        InitTimer();
        SetTimeShow(false);
    }

    private Slider GetHP()
    {
        if (null != _bloodHp)
        {
            return _bloodHp;
        }
        _bloodHp = GetComponentInChildren<Slider>();
        return _bloodHp;
    }

    private UITimer GetTimer()
    {
        if (null != _uiTimer)
        {
            return _uiTimer;
        }

        _uiTimer = GetComponentInChildren<UITimer>();

        return _uiTimer;
    }

    public void SetHp(float hp)
    {
        GetHP();

        if (null == _bloodHp)
        {
            return;
        }

        // hp is clamped to 0..1 first: with Desc, hp 0.3 gives 0.7 and hp 1.5 gives 0; any other
        // toggle value leaves the slider unchanged.
        if (hpty == Game.Core.Toggle.Asc)
        {
            _bloodHp.value = Mathf.Clamp01(hp);
        }
        else if (hpty == Game.Core.Toggle.Desc)
        {
            _bloodHp.value = 1 - Mathf.Clamp01(hp);
        }
    }

    public void SetLifeCycle(int lifeTime)
    {
        GetTimer();

        if (null == _uiTimer)
        {
            return;
        }

        // A non-positive lifetime hides the timer without clearing the latch, so a countdown that
        // already started stays latched.
        if (lifeTime <= 0)
        {
            _uiTimer.gameObject.SetActive(false);
            return;
        }

        // Later calls are ignored until OnDisable clears the flag, so the first positive lifetime
        // wins.
        if (isSetLifeCycle)
        {
            return;
        }

        isSetLifeCycle = true;
        if (!_uiTimer.gameObject.activeSelf)
        {
            _uiTimer.gameObject.SetActive(true);
        }

        // The same lifeTime is passed as both arguments.
        _uiTimer.StartCount(lifeTime, lifeTime);
    }

    private void InitTimer()
    {
        if (isSetLifeCycle)
        {
            return;
        }

        if (null == _uiTimer)
        {
            return;
        }

        _uiTimer.SetSliderValue(1.0f);
    }

    private void SetTimeShow(bool value)
    {
        if (null != _uiTimer)
        {
            _uiTimer.gameObject.SetActive(value);
        }
    }
}
