/// <summary>
/// K大级别管理.
/// </summary>
public enum kBigLevelManagement
{
    /// <summary>
    /// 木块.
    /// </summary>
    woodBrick = 1,

    //冰块
    iceBlock,

    /// <summary>
    /// 干石.
    /// </summary>
    dryStone,

    //弹性块
    ElasticBlock,
}
