/*
 * Handles the two buttons of the game-over alert: refresh posts a TheInterfaceConversion
 * notification whose "type" is Level, and the return button's listener has an empty body.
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

public class GameOver : UIAlertLayer
{
    public Button _GameOverRetum;

    public Button _GameOverRefresh;

    private void Start()
    {
        this._GameOverRetum.onClick.AddListener(delegate
        {
        });
        this._GameOverRefresh.onClick.AddListener(delegate
        {
            Hashtable hashtable = new Hashtable();
            // The type is stored as an int in the Hashtable for listeners to read back.
            hashtable.Add("type", (int)kManagements.Level);
            define.PostNotification(kNotificationKeys.TheInterfaceConversion, hashtable);
        });
    }

    private void Update()
    {
    }
}
