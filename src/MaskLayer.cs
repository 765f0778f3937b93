/*
 * Manages the popup layer: each kAlertTypes value maps to a prefab, which is instantiated under
 * Container and tracked in Windows while this mask object stays active. ShowAlert opens windows
 * directly, while showAlertQueue and showAlertWithList feed AlertQueueList, and queueAlert shows
 * its head one window at a time. RemoveAlert destroys a window, hides the mask once Windows is
 * empty and, for queued windows, pops the head and shows the next. CleanAlert and RemoveOnlyAlert
 * close windows by type through each window's onClose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
/// <summary>
/// Pairs a window type with its optional parameter table while it waits in AlertQueueList.
/// </summary>
public class AlertQueueItem
{
    public kAlertTypes _pType;
    public Hashtable _pParam;
    public AlertQueueItem(kAlertTypes pType, Hashtable pParam = null)
    {
        _pType = pType;
        _pParam = pParam;
    }
}
public class MaskLayer : define
{
    #region 场景多界面操作
    public Transform Container;
    public GameObject UIPassBounced;
    public GameObject UIGameOver;
    public GameObject UIBeClearedByTheCustoms;
    public GameObject UISet;
    public GameObject UIChooseLevels;
    public GameObject UIChooseLevels1;
    public GameObject UIArticleLevel;
    public GameObject UIScreenShot;
    public GameObject UIpromptDialogBox;
    public GameObject UITheLuckyRoller;
    public GameObject UISelectLargeCheckpoint;
    public GameObject UIIntegratedPeripherals;
    public GameObject UIIllustratedHandbook;
    public GameObject UIBuy;
    public GameObject UIMapBounced;
    public GameObject UIMapBouncedT;
    public GameObject UIRebounding;
    public GameObject test;
    public List<GameObject> Windows;
    public static GameObject Alert;
    private bool LodingOnlyMask = false;
    /// <summary>
    /// Filled in Awake from the inspector fields. Dictionary.Add throws on a repeated key, and
    /// ShowAlert or queueAlert throw for a type without an entry.
    /// </summary>
    public Dictionary<kAlertTypes, GameObject> _prefabRelated = new Dictionary<kAlertTypes, GameObject>();
    private void Awake()
    {
        Windows = new List<GameObject>();
        _prefabRelated.Add(kAlertTypes.PassBounced, UIPassBounced);
        _prefabRelated.Add(kAlertTypes.GameOver, UIGameOver);
        _prefabRelated.Add(kAlertTypes.BeClearedByTheCustoms, UIBeClearedByTheCustoms);
        _prefabRelated.Add(kAlertTypes.set, UISet);
        _prefabRelated.Add(kAlertTypes.ChooseLevels, UIChooseLevels);
        _prefabRelated.Add(kAlertTypes.ChooseLevels1, UIChooseLevels1);
        _prefabRelated.Add(kAlertTypes.ArticleLevel, UIArticleLevel);
        _prefabRelated.Add(kAlertTypes.ScreenShot, UIScreenShot);
        _prefabRelated.Add(kAlertTypes.promptDialogBox, UIpromptDialogBox);
        _prefabRelated.Add(kAlertTypes.TheLuckyRoller, UITheLuckyRoller);
        _prefabRelated.Add(kAlertTypes.SelectLargeCheckpoint, UISelectLargeCheckpoint);
        _prefabRelated.Add(kAlertTypes.IntegratedPeripherals, UIIntegratedPeripherals);
        _prefabRelated.Add(kAlertTypes.IllustratedHandbook, UIIllustratedHandbook);
        _prefabRelated.Add(kAlertTypes.Buy, UIBuy);
        _prefabRelated.Add(kAlertTypes.MapBounced, UIMapBounced);
        _prefabRelated.Add(kAlertTypes.MapBouncedT, UIMapBouncedT);
        _prefabRelated.Add(kAlertTypes.Rebounding, UIRebounding);
        _prefabRelated.Add(kAlertTypes.test, test);

    }
    void Start()
    {
        // Hides the mask at startup unless Container already holds an active window.
        AutoDismiss();
    }
    /// <summary>
    /// 用于初始化
    /// </summary>
    public void Restore(Hashtable hash = null)
    {
        // Drops tracked windows, Container children and pending queue items, then hides the mask.
        Windows.Clear();
        RemoveAllChild(Container.gameObject);
        AlertQueueList.Clear();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 判断是否需要关闭遮罩层
    /// </summary>
    public void AutoDismiss()
    {
        foreach (Transform item in Container)
        {
            if (item.gameObject.activeSelf)//如果容器中存在至少一个激活的弹窗
            {
                return;
            }
        }
        gameObject.SetActive(false);//否则关闭遮罩层
    }
    #endregion
    #region 队列相关逻辑
    public List<AlertQueueItem> AlertQueueList = new List<AlertQueueItem>();
    public void showAlertWithList(List<AlertQueueItem> _list)
    {
        // The new list is a copy, so later changes to the caller's list do not touch the queue;
        // only its first item is shown now.
        AlertQueueList.Clear();
        AlertQueueList = new List<AlertQueueItem>(_list);
        queueAlert();

    }
    /// <summary>
    /// 向队列添加对象
    /// </summary>
    /// <param name="item"></param>
    public void showAlertQueue(AlertQueueItem item)
    {
        // Display starts only when the queue was empty; otherwise the item waits until RemoveAlert
        // closes the current head. Example: with A showing, adding B gives [A, B]; closing A
        // removes index 0 and shows B.
        if (AlertQueueList.Count == 0)
        {
            AlertQueueList.Add(item);
            queueAlert();
        }
        else
        {
            AlertQueueList.Add(item);
        }
    }
    /// <summary>
    /// 按 添加进队列的逻辑 显示弹窗
    /// </summary>
    public void queueAlert()
    {
        if (AlertQueueList.Count == 0)
        {
            return;
        }
        // The head is shown but left in the list. It is removed only when its window closes, which
        // is why isQueue is set below.
        AlertQueueItem _aqi = AlertQueueList[0];
        gameObject.SetActive(true);
        GameObject _alertInstance = Instantiate(_prefabRelated[_aqi._pType]);
        // SetParent keeps the world position here, so local position and scale are reset right
        // after.
        _alertInstance.transform.SetParent(Container);
        _alertInstance.transform.localPosition = Vector3.zero;
        _alertInstance.transform.localScale = Vector3.one;
        UIAlertLayer _UIAlertLayer = _alertInstance.GetComponent<UIAlertLayer>();
        _UIAlertLayer.Type = _aqi._pType;
        _UIAlertLayer.Param = _aqi._pParam;
        _UIAlertLayer.isQueue = true;
        Debug.Log("Instantiate a alertLayer:" + _alertInstance);
        Windows.Add(_alertInstance);
    }
    #endregion
    public void ShowLevel()
    {
        SceneManager.LoadSceneAsync(2);
    }
    /// <summary>
    /// 仅在不存在同类型弹窗时显示新的弹出窗口
    /// </summary>
    /// <param name="ptypes"></param>
    /// <param name="pParam"></param>
    public void ShowOnlyAlert(kAlertTypes ptypes, Hashtable pParam = null)
    {
        if (!IsSameAlert(ptypes))
        {
            ShowAlert(ptypes, pParam);
        }
    }
    /// <summary>
    /// 判断是否已存在同类型的弹出窗口
    /// </summary>
    /// <param name="ptypes"></param>
    public bool IsSameAlert(kAlertTypes ptypes)
    {
        foreach (GameObject w in Windows)
        {
            UIAlertLayer obj = w.GetComponent<UIAlertLayer>();
            if (obj.Type.Equals(ptypes))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 正常开启不会在队列
    /// </summary>
    /// <param name="pType"></param>
    /// <param name="pParam"></param>
    /// <returns></returns>
    public GameObject ShowAlert(kAlertTypes pType, Hashtable pParam = null)
    {
        // Only one loading window can exist at a time: a second request returns null until
        // RemoveAlert clears LodingOnlyMask.
        if (pType == kAlertTypes.loding)
        {
            if (LodingOnlyMask)
            {
                return null;
            }
            LodingOnlyMask = true;
        }
        gameObject.SetActive(true);
        GameObject _alertInstance = Instantiate(_prefabRelated[pType]);
        _alertInstance.transform.SetParent(Container, false);
        _alertInstance.transform.localPosition = Vector3.zero;
        _alertInstance.transform.localScale = new Vector3(1, 1, 1);
        UIAlertLayer _UIAlertLayer = _alertInstance.GetComponent<UIAlertLayer>();
        _UIAlertLayer.Type = pType;
        _UIAlertLayer.Param = pParam;
        // Alert holds the most recent window opened through this method, not queued ones.
        Alert = _alertInstance;

        Windows.Add(_alertInstance);

        return _alertInstance;
    }
    #region 销毁相关逻辑
    /// <summary>
    /// 销毁除指定类型外当前存在的弹窗
    /// </summary>
    /// <param name="ka">Ka.</param>
    public void CleanAlert(kAlertTypes ka = kAlertTypes.none)
    {
        // Iterates over a copy so Windows may change during onClose. The default none closes every
        // window whose type is not none.
        List<GameObject> tempList = new List<GameObject>(Windows);
        foreach (GameObject tempItem in tempList)
        {
            UIAlertLayer obj = tempItem.GetComponent<UIAlertLayer>();
            if (obj.Type != ka)
            {
                obj.onClose();
            }
        }
    }

    /// <summary>
    /// 只销毁当前存在的指定类型弹窗
    /// </summary>
    /// <param name="ka">Ka.</param>
    public void RemoveOnlyAlert(kAlertTypes ka = kAlertTypes.none)
    {
        List<GameObject> tempList = new List<GameObject>(Windows);
        foreach (GameObject tempItem in tempList)
        {
            UIAlertLayer obj = tempItem.GetComponent<UIAlertLayer>();

            if (obj.Type == ka)
            {
                obj.onClose();
            }

        }
    }

    /// <summary>
    /// 弹出窗口底部的关闭按钮事件
    /// </summary>
    /// <param name="pAlertObject"></param>
    public void RemoveAlert(GameObject pAlertObject)
    {
        UIAlertLayer _alertLayer = pAlertObject.GetComponent<UIAlertLayer>();

        // Read before Destroy, since the component is removed together with the object.
        bool _currIsQueue = _alertLayer.isQueue;

        if (_alertLayer.Type == kAlertTypes.loding)
        {
            LodingOnlyMask = false;//没有多加一个缓冲层方案

        }
        Windows.Remove(pAlertObject);
        Destroy(pAlertObject);
        // The mask is hidden when no windows remain, and queueAlert turns it back on if another
        // queued item is waiting.
        if (Windows.Count == 0)
        {
            gameObject.SetActive(false);
        }
        if (_currIsQueue)
        {
            // Treats the closed window as the queue head and pops index 0.
            AlertQueueList.RemoveAt(0);
            queueAlert();
        }
    }
    #endregion
    #region 遮罩层控制逻辑

    /// <summary>
    /// 遮罩层显隐控制
    /// </summary>
    /// <param name="active"></param>
    public void SetMaskActive(bool active)
    {
        if (active)
        {
            // Showing is refused while Windows is empty, so the mask never appears without a
            // window.
            if (Windows.Count != 0)
            {
                gameObject.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    #endregion
}
