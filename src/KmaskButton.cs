/// <summary>
/// 遮罩按钮: kHandPicture has the value of kManagements.Level, so a restart reloads the level.
/// </summary>
public enum KmaskButton
{
    kHandPicture = 103,
}
