using System;

/// <summary>
/// Display rules for an effect's tooltip, keyed by the same IDEffect as the effect table.
/// </summary>
public class SEffectTooltips
{
    /// <summary>
    /// 属性ID
    /// </summary>
    public Int32 IDEffect { get; private set; }
    
    /// <summary>
    /// 描述后缀
    /// </summary>
    public Int32 SuffixText { get; private set; }
    
    /// <summary>
    /// 描述前缀
    /// </summary>
    public Int32 PrefixText { get; private set; }
    
    /// <summary>
    /// 是否显示工式
    /// </summary>
    public bool Formula { get; private set; }
    
    /// <summary>
    /// 是否忽略方向
    /// </summary>
    public bool IgnoreSign { get; private set; }

    /// <summary>
    /// 是否显示数值
    /// </summary>
    public bool ShowNumber { get; private set; }
    
    /// <summary>
    /// 数值显示的类型
    /// </summary>
    public Int32 ShowDataType { get; private set; }
}
