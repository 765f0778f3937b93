/**
 * 提示框
 * **/


using System.Collections;
using UnityEngine;

/// <summary>
/// Attached to a popup. Type and Param tell the popup what to show, and closing hands the popup
/// back to the enclosing MaskLayer.
/// </summary>
public class UIAlertLayer : define
{

    /**
     * 是否停止队列
     * **/
    [HideInInspector]
    public bool isQueue = false;

    public kAlertTypes Type;//提示框类型

    /**
     * 外参结构
     * Key
     * value是一个Hastable,如果里面需要传很多参数,以Key做标示
     * */
    public Hashtable Param;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void onClose()
    {

        // GetComponentInParent also searches this object, so the popup must sit under a MaskLayer;
        // otherwise ml is null and the next line throws.
        MaskLayer ml = GetComponentInParent<MaskLayer>();

        ml.RemoveAlert(gameObject);

    }

    /// <summary>
    /// 确定按钮
    /// </summary>
    public void onConfirm()
    {
    }

    /// <summary>
    /// 窗弹动画关闭
    /// </summary>
    public void onAnimationClose()
    {
    }

}
