using CarnivoreEat;


using System.Collections;





using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

// Token: 0x0200008B RID: 139
public class BeClearedByTheCustoms : UIAlertLayer
{
    // Token: 0x06000525 RID: 1317 RVA: 0x00042DFB File Offset: 0x00040FFB
    private void Start()
    {
        this._BeClearedByTheCustomsRefresh.onClick.AddListener(delegate
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("type", 101);
            define.PostNotification(kNotificationKeys.TheInterfaceConversion, hashtable);
        });
    }

    private void Update()
    {
    }

    // Token: 0x0400037E RID: 894
    public Button _BeClearedByTheCustomsRefresh;
}
