using UnityEngine;

/// <summary>
/// Row record for an effect. IDEffect is the key shared with the tooltip table.
/// </summary>
public class SEffectData
{	
    /// <summary>
    /// 属性星图ID
    /// </summary>
    public System.Int32 IDEffect { get; private set; }

    /// <summary>
    /// 计算类型
    /// </summary>
    public System.SByte CalcType { get; private set; }

    /// <summary>
    /// 最大级别
    /// </summary>
    public System.Int32 MaxLevel { get; private set; }
	
	/// <summary>
    /// 属性值
    /// </summary>
    public System.Single param1 { get; private set; }
	
	/// <summary>
    /// 属性协议号
    /// </summary>
    public System.UInt16 EffectNo { get; private set; }
}
