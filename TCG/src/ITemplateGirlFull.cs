using UnityEngine;

/// <summary>
///女生已满界面的Cell
/// </summary>
public interface ITemplateGirlFull
{
    /// <summary>
    ///头像
    /// </summary>
    [BindTarget("icon")]
    UITexture Icon { get; }

    /// <summary>
    ///等级文本
    /// </summary>
    [BindTarget("lockLab")]
    UILabel LockLab { get; }

}
