/// <summary>
/// K通知键.
/// </summary>
public enum kNotificationKeys
{
    /// <summary>
    /// 相互转换.
    /// </summary>
    TheInterfaceConversion = 0,
    /// <summary>
    /// These continue explicitly from TheInterfaceConversion's 0, running 1 through 3.
    /// </summary>
    SwitchingCARDSCommon = 1,
    CaseBreaking = 2,
    CloseLoding = 3,
}
