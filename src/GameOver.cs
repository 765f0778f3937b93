using CarnivoreEat;


using System.Collections;





using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

// Token: 0x0200008C RID: 140
public class GameOver : UIAlertLayer
{
    // Token: 0x0400037F RID: 895
    public Button _GameOverRetum;

    // Token: 0x04000380 RID: 896
    public Button _GameOverRefresh;

    // Token: 0x06000529 RID: 1321 RVA: 0x00042EB0 File Offset: 0x000410B0
    private void Start()
    {
        this._GameOverRetum.onClick.AddListener(delegate
        {
        });
        this._GameOverRefresh.onClick.AddListener(delegate
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("type", 103);
            define.PostNotification(kNotificationKeys.TheInterfaceConversion, hashtable);
        });
    }

    // Token: 0x0600052A RID: 1322 RVA: 0x00041CAC File Offset: 0x0003FEAC
    private void Update()
    {
    }
}
