/*
 * Handles the level-passed alert's two buttons by posting notifications. One asks for the
 * hand-picture interface switch, the other for the common card switch; nothing else happens here.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PassBBounced : UIAlertLayer
{

    public Button _PassBBounced;
    public Button _PassBTheNextLevel;
	// Use this for initialization
	void Start ()
	{
        _PassBBounced.onClick.AddListener(delegate () {
            Hashtable param = new Hashtable();
            param.Add("type", (int)KmaskButton.kHandPicture);
            define.PostNotification(kNotificationKeys.TheInterfaceConversion, param);
        });
        _PassBTheNextLevel.onClick.AddListener(delegate () {
            define.PostNotification(kNotificationKeys.SwitchingCARDSCommon);
        });
	}

    // Update is called once per frame
    void Update ()
	{

	}
}
