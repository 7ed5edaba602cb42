/*
 * Chains the tweens described in uiTweenClassList into one DOTween Sequence that plays them in
 * list order. It starts on enable when enablePlay is set.
 */
using DG.Tweening;
using System.Collections.Generic;
using Game.Core;
using Callbacks;

using UnityEngine;

public class UITweenQuence : TweenBase
{
    public bool enablePlay = true;
    public List<UITweenClass> uiTweenClassList = new List<UITweenClass>();
    public Game.Core.LoopType loopType = Game.Core.LoopType.None;
    public int loopTimes = 1;

    private Sequence sequence;

    public CallBackHandler OnStart;
    public CallBackHandler OnComplete;

    public override void OnEnable()
    {
        base.OnEnable();

        if (!enablePlay)
            return;

        Begin();
    }

    /// <summary>
    /// 加入队列
    /// </summary>
    public void Begin()
    {
        // An empty list returns early and leaves any earlier sequence untouched.
        if (uiTweenClassList.Count <= 0)
            return;
        //初始化
        if (sequence != null && sequence.IsActive()) sequence.Kill();
        // A live earlier sequence is killed first, so restarting never runs two at once.
        sequence = DOTween.Sequence();
        //加入队列
        for (int i = 0; i < uiTweenClassList.Count; i++)
        {
            Tween t = GetTween(uiTweenClassList[i]);
            sequence.Append(t);
        }

        sequence.Play();
        // Only loop types at or below Incremental are cast to DOTween's LoopType, so those values
        // must match it; a loopTimes of -1 loops forever.
        if (loopType <= Game.Core.LoopType.Incremental)
        {
            sequence.SetLoops(loopTimes, (DG.Tweening.LoopType)loopType);
        }
    }

}
