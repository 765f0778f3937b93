/**
 * 系统管理参数
 * **/

/// <summary>
/// K管理器.
/// </summary>
public enum kManagements
{
    /// <summary>
    /// 首页.
    /// </summary>
    homePage,
    /// <summary>
    /// 章节首页.
    /// </summary>
    entryLevel = 101,
    /// <summary>
    /// 小章节首页.
    /// </summary>
    MinorLevelSelection,
    /// <summary>
    /// 关卡场景.
    /// </summary>
    Level,
}
