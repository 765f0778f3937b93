/*
 * A single button posts a TheInterfaceConversion notification whose "type" is entryLevel, leaving
 * the screen switch to whatever listens for that key.
 */
using CarnivoreEat;


using System.Collections;





using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

public class BeClearedByTheCustoms : UIAlertLayer
{
    private void Start()
    {
        this._BeClearedByTheCustomsRefresh.onClick.AddListener(delegate
        {
            Hashtable hashtable = new Hashtable();
            // The enum is stored as an int, so listeners read "type" as a boxed int from the
            // Hashtable.
            hashtable.Add("type", (int)kManagements.entryLevel);
            define.PostNotification(kNotificationKeys.TheInterfaceConversion, hashtable);
        });
    }

    private void Update()
    {
    }

    public Button _BeClearedByTheCustomsRefresh;
}
