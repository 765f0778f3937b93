/**
 * 通知类型
 * **/


//控制器活动窗口类型
public enum kAlert
{
    /// <summary>
    /// These values are implicit from 0: Lock 0, Unlock 1, PassABarrier 2, JumpOff 3. Reordering
    /// them changes their numbers.
    /// </summary>
    Lock,//控制器被锁定
    Unlock,//控制器解锁
    PassABarrier,//通过屏障
    JumpOff,//跳落,大开本关浮沉
}

/// <summary>
/// Popup types held in UIAlertLayer.Type. The values are explicit and contiguous from 0 to 20, so a
/// new type takes the next free number.
/// </summary>
public enum kAlertTypes
{
    /// <summary>
    /// 没有类型.
    /// </summary>
    none = 0,

    /// <summary>
    /// 被弹回.
    /// </summary>
    PassBounced = 1,

    /// <summary>
    /// 游戏结束.
    /// </summary>
    GameOver = 2,

    /// <summary>
    /// 被海关破解.
    /// </summary>
    BeClearedByTheCustoms = 3,

    /// <summary>
    /// 选择等级.
    /// </summary>
    ChooseLevels = 4,

    /// <summary>
    /// 选择等级1.
    /// </summary>
    ChooseLevels1 = 5,

    /// <summary>
    /// 条目等级.
    /// </summary>
    ArticleLevel = 6,

    /// <summary>
    /// 截图.
    /// </summary>
    ScreenShot = 7,

    /// <summary>
    /// 提示对话框.
    /// </summary>
    promptDialogBox = 8,

    /// <summary>
    /// 设置.
    /// </summary>
    @set = 9,

    /// <summary>
    /// 幸运轮选手.
    /// </summary>
    TheLuckyRoller = 10,

    //非常规检查点
    SelectLargeCheckpoint = 11,

    //综合外设
    IntegratedPeripherals = 12,
    IllustratedHandbook = 13,//图鉴

    Buy = 14,//Buy窗口
    /// <summary>
    /// MapBounced and MapBouncedT share a description but are distinct values, 15 and 16.
    /// </summary>
    MapBounced = 15,//地图正在加载
    MapBouncedT = 16,//地图正在加载

    Rebounding = 17,//退出本关

    test = 18,//系统弹窗

    loding = 19,//loding 

    EnvironmManager = 20,//出到游戏外的界面管理器
}
