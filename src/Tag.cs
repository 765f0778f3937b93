/// <summary>
/// 标签
/// </summary>
public class Tag
{
    public const string Level = "Level";
}
