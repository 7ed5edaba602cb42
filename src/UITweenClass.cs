using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Game.Core;
using Callbacks;

/// <summary>
/// Serializable settings read by GetTween to build one tween; UITween uses one and UITweenQuence
/// uses a list of them.
/// </summary>
[System.Serializable]
public class UITweenClass
{
    /// <summary>
    /// 动画方式
    /// </summary>
    public UITweenType uiTweenType = UITweenType.Default;
    /// <summary>
    /// 起始
    /// </summary>
    public float fromFloat;
    /// <summary>
    /// 目标
    /// </summary>
    public float toFloat;
    public string fromString;
    public string toString;
    public Vector3 fromVector3;
    public Vector3 toVector3;
    public bool isUseFrom = true;

    /// <summary>
    /// 使用CanvasGroup
    /// </summary>
    public bool isUseCanvasGroup;

    /// <summary>
    /// 延迟时间
    /// </summary>
    public float delay;
    /// <summary>
    /// 动画时长
    /// </summary>
    public float duration = 1f;
    /// <summary>
    /// Defaults to -1.0, which is below any valid interval.
    /// </summary>
    public float stepInterval = -1.0f;
    /// <summary>
    /// 震动频率
    /// </summary>
    public int vibrato = 10;
    /// <summary>
    /// 震动弹力
    /// </summary>
    public float elasticity = 1.0f;

    /// <summary>
    /// 特殊动画使用速度
    /// </summary>
    public bool useSpeed;
    public float speed;
    /// <summary>
    /// 重复类型
    /// </summary>
    public Game.Core.LoopType loopType = Game.Core.LoopType.None;
    /// <summary>
    /// 重复次数
    /// </summary>
    public int loopTimes = -1;
    public Ease ease = Ease.Linear;
    public bool ignoreTimeScale = true;

    /// <summary>
    /// Delegate hooks held alongside the list callbacks below.
    /// </summary>
    public CallBackHandler Start;
    public CallBackHandler Complete;

    /// <summary>
    /// 动画开始回调
    /// </summary>
    public List<EventCallBackClass> eventOnStartCallBackClassList = new List<EventCallBackClass>();
    /// <summary>
    /// 动画完毕回调
    /// </summary>
    public List<EventCallBackClass> eventFinishCallBackClassList = new List<EventCallBackClass>();

}
